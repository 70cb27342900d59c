/*
 * Describes a GlobalAPBArea resource under the advanced base path, keyed by its id and linked to a
 * GlobalGroup through globalGroupId. Readers are listed in three groups: entry, exit and internal.
 * Each reader is a GlobalAPBReaderMapping holding a reader index and a controller id, so one area
 * can reference readers on more than one controller.
 */
using System;
using System.Collections.Generic;


namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// A reader is identified by its index paired with a controller id, not by the index alone.
    /// </summary>
    public class GlobalAPBReaderMapping
    {
        public GlobalAPBReaderMapping()
        {
        }

        public int readerIdx { get; set; }
        public int controllerId { get; set; }
    }

    public class GlobalAPBArea : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "globalapbarea/";

        public GlobalAPBArea()
        {
        } 

        public override string Uri { get { return ADVANCED_URI + RESOURCE_URI; } }

        public int id { get; set; } 
        public string name { get; set; } 
        public int globalGroupId { get; set; } 
        public int controllerId { get; set; } 
        public int entryAreaId { get; set; } 
        public int exitAreaId { get; set; } 
        public bool isGlobal { get; set; }

        public List<GlobalAPBReaderMapping> entryReaders { get; set; }
        public List<GlobalAPBReaderMapping> exitReaders { get; set; }
        public List<GlobalAPBReaderMapping> internalReaders { get; set; }

        /// <summary>
        /// These ints have no defaults, so an area built with the parameterless constructor sends
        /// zeros. The reader lists stay null and are left out of the JSON, because the serializer
        /// ignores nulls.
        /// </summary>
        public int apbType { get; set; }
        public int apbAction { get; set; }
        public int apbTimeOut { get; set; }

        public override string Key
        {
            get { return id.ToString(); }
        }
    }
}
