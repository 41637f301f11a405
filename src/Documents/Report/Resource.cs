/*
 * Pairs a resource type and an integer id with a memory stream holding the resource's data. All
 * three are set once in the constructor and only read afterwards. ResourceCollection is a plain
 * list of such resources.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.Report
{
	#region ResourceCollection

	internal class ResourceCollection : List<Resource>
    {
        public ResourceCollection()
            : base()
        {
        }
    }

    #endregion ResourceCollection

    #region Resource

    internal class Resource
    {
        #region Data

        private ResourceType _type;
        private Int32 _id;
        private MemoryStream _stream;

        #endregion Data

        #region Constructors

        public Resource( ResourceType type, Int32 id, MemoryStream stream )
        {
            _type = type;
            _id = id;
            _stream = stream;
        }

        #endregion Constructors

        #region Resource Properties

        public Int32 Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Returns the stream object held, not a copy, so any read through it moves the position
        /// that every other caller sees.
        /// </summary>
        public MemoryStream Stream
        {
            get
            {
                return _stream;
            }
        }

        public ResourceType Type
        {

            get
            {
                return _type;
            }
        }

        #endregion Resource Properties
    }

    #endregion Resource
}
