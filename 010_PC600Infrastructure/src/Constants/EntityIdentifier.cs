/*
 * Wraps an integer ID and an optional Guid in an immutable value. GUID returns an empty string
 * when the stored Guid equals Guid.Empty, which both the single-argument constructor and
 * default(EntityIdentifier) produce.
 */
using System;

namespace PC600.Infrastructure.Constants
{
    public struct EntityIdentifier
    {
        private int _ID;
        private Guid _Guid;

        public string GUID
        {
            get
            {
                if (_Guid != Guid.Empty)
                    return _Guid.ToString();
                return string.Empty;
            }
        }

        public int ID
        {
            get
            {
                return _ID;
            }
        }

        public EntityIdentifier(int ID) : this(ID, Guid.Empty)
        {
        }

        public EntityIdentifier(int ID, Guid Guid)
        {
            _ID = ID;
            _Guid = Guid;
        }
    }
}
