/*
 * Lookup entity pairing an override code ID with its display text; SupervisorOverride refers to it
 * through ISupervisorOverrideCode.
 */
namespace PC600.DAL.BusinessEntities
{
    using PC600.Infrastructure.BusinessEntities;

    public class SupervisorOverrideCode : EntityBase, ISupervisorOverrideCode
    {
        #region Properties

        public int SupervisorOverrideCodeID { get; set; }
        public string SupervisorOverrideCodeDisplay { get; set; }

        #endregion
    }
}
