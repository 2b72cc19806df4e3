/*
 * Describes a stored face template belonging to one employee, with its raw bytes, deletion, lock
 * and assignment status, and timestamps.
 */
using PC600.Infrastructure.Constants;
using System;


namespace PC600.Infrastructure.BusinessEntities
{
    public interface IFaceIdTemplate : IEntity
    {
        int EmployeeID { get; set; }

        DateTime StoredOn { get; set; }

        int Flags { get; set; }

        bool IsDeleted { get; set; }

        int FaceNumber { get; set; }

        byte[] Template  { set; get; }

        bool IsLocked { set; get; }

        bool IsUnassigned { set; get; }

        DateTime LastUpdateDateTime { set; get; }
        
        /// <summary>
        /// Identity is exposed through a method rather than a property, so each implementer decides
        /// how its EntityIdentifier is built.
        /// </summary>
        EntityIdentifier GetID();

    }
}
