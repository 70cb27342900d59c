/*
 * Mutable node descriptor holding a node type, a numeric id and an untyped payload object.
 */
using System;

namespace Rensato.Jaltetia.App.Common.Model
{
    public class NodeInformation
    {
        /// <summary>
        /// Stays 0 until Id is set.
        /// </summary>
        private int id;

        private NodeType type = NodeType.Unknown;

        /// <summary>
        /// Exposed as Item; null until assigned, and callers must cast it to the type they expect.
        /// </summary>
        private Object payLoad = null;

        public NodeInformation(NodeType type)
        {
            this.type = type;
        }

        public NodeType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public object Item
        {
            get { return this.payLoad; }
            set { this.payLoad = value; }
        }
    }
}
