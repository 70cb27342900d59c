using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rensato.Jaltetia.Common.Lib.Utilities.Serializers
{
	public static class BinarySerializerUtility
	{
		/// <summary>
		///     Used to serialize a generic type into a byte array 
		/// </summary>
		/// <typeparam name="T"> Generic Type </typeparam>
		/// <param name="dataToSerialize"> External Generic Type to be serialized and then written to byte array </param>
		/// <returns> byte array containing the serialized object </returns>
		public static byte[] Serialize<T>(T dataToSerialize)
		{
			byte[] ret = null;

			try
			{
				using (var stream = new MemoryStream())
				{
					var formatter = new BinaryFormatter();

					formatter.Serialize(stream, dataToSerialize);
					ret = stream.ToArray();
				}
			}
			catch
			{
				throw;
			}

			return ret;
		}

		/// <summary>
		///     Used to deserialize a byte array into a generic type
		/// </summary>
		/// <typeparam name="T"> Generic Type </typeparam>
		/// <param name="bytes"> External byte array to be deserialized </param>
		/// <returns> object created from the deserialized byte array</returns>
		/// <exception cref="SerializationException"> the bytes name a type that T does not hold </exception>
		public static T Deserialize<T>(byte[] bytes)
		{
			try
			{
				T objToDeserialize;

				using (var stream = new MemoryStream(bytes))
				{
					// Only T and the types of its serialized fields are made, never a type the bytes name
					var formatter = new BinaryFormatter { Binder = new ExpectedTypesBinder(typeof(T)) };

					objToDeserialize = (T)formatter.Deserialize(stream);
				}

				return objToDeserialize;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		///     Binds only the types that a serialized T can hold: T, the types of its serialized fields,
		///     their element and generic argument types, and so on
		/// </summary>
		private sealed class ExpectedTypesBinder : SerializationBinder
		{
			private readonly HashSet<Type> _expectedTypes = new HashSet<Type>();

			public ExpectedTypesBinder(Type type)
			{
				AddExpectedType(type);
			}

			private void AddExpectedType(Type type)
			{
				if (type == null || !_expectedTypes.Add(type))
					return;

				AddExpectedType(type.GetElementType());
				foreach (Type argument in type.GetGenericArguments())
					AddExpectedType(argument);
				for (Type declaring = type; declaring != null; declaring = declaring.BaseType)
					foreach (FieldInfo field in declaring.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsNotSerialized)
							AddExpectedType(field.FieldType);
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				string assembly = new AssemblyName(assemblyName).Name;
				Type type = _expectedTypes.FirstOrDefault(expected => expected.FullName == typeName && expected.Assembly.GetName().Name == assembly);
				if (type == null)
					throw new SerializationException(string.Format("Type {0} is not expected here", typeName));
				return type;
			}
		}
	}
}
