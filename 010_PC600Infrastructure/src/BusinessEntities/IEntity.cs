using System;

namespace PC600.Infrastructure.BusinessEntities
{
    /// <summary>
    /// Interface definition for an Entity object.
    /// </summary>
    public interface IEntity
    {
		/// <summary>
		/// Globally unique identifier.
		/// </summary>
		Guid GUID { get; set; }

    	/// <summary>
    	/// Last Date Sent To Host
    	/// </summary>
    	DateTime SentToHost { get; set; }
    }
}
