/*
 * Writes plain-text logs. LogWriteStart creates or empties the file at path, and LogWrite appends
 * one line per call prefixed by the bracketed local time. Any exception is shown in a message box,
 * not thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Rensato.Jaltetia
{
	public class SysLog
	{
		public static void LogWriteStart(string path)
		{
			try
			{
				FileStream FS = new FileStream(path, FileMode.Create);
				FS.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		public static void LogWrite(string path, string msg)
		{
			try
			{
				using (FileStream FS = new FileStream(path, FileMode.Append))
				{
					using (StreamWriter SW = new StreamWriter(FS))
					{
						SW.Write("[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "] ");
						SW.WriteLine(msg);
						SW.Close();
					}
					FS.Close();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
	}
}
