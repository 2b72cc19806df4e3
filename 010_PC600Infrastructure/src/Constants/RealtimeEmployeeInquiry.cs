/*
 * Carries the result of one real-time employee lookup, all fixed by the constructor: the entity
 * ID, the last punch time and status, worked hours, a benefit array and a duplicate-punch flag.
 * LastPunchType reports PunchStatus.Offline whenever the ID number is 0, so a default inquiry
 * reads as offline. ShouldQueue is the only writable member.
 */
using System;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.Constants
{
    /// <summary>
    /// struct used by InquiryInterface
    /// </summary>
    public struct RealtimeEmployeeInquiry
    {
        private EntityIdentifier m_ID;
        private DateTime m_lastPunchTime;
        private PunchStatus m_lastPunchType;
        private IWorkedHours m_workedHours;
        /// <summary>
        /// EmployeeBenefits returns this array reference itself, so every reader shares the same
        /// array and can change its elements.
        /// </summary>
        private IEmployeeBenefit[] m_employeeBenefits;
        private bool m_lastPunchDupe;
        private bool shouldRequeue;

        public EntityIdentifier ID
        {
            get
            {
                return m_ID;
            }
        }

        public DateTime LastPunchTime
        {
            get
            {
                return m_lastPunchTime;
            }
        }

        /// <summary>
        /// The stored status is masked by the ID check. An inquiry built with ID 0 returns Offline
        /// whatever status was passed in, while one with ID 5 returns the status it was given.
        /// </summary>
        public PunchStatus LastPunchType
        {
            get
            {
                // If ID is 0, we should treat like it was never punched in.
                if (m_ID.ID != 0)
                    return m_lastPunchType;
                return PunchStatus.Offline;
            }
        }

        public IWorkedHours WorkedHours
        {
            get
            {
                return m_workedHours;
            }
        }

        public IEmployeeBenefit[] EmployeeBenefits
        {
            get
            {
                return m_employeeBenefits;
            }
        }

        public bool LastPunchDupe
        {
            get
            {
                return m_lastPunchDupe;
            }
        }

        /// <summary>
        /// Because this is a struct, setting ShouldQueue on a copy, such as a value read from a
        /// property or a list element, leaves the original unchanged.
        /// </summary>
        public bool ShouldQueue
        {
            get
            {
                return shouldRequeue;
            }
            set
            {
                shouldRequeue = value;
            }
        }

        /// <summary>
        /// The lastPunchType argument is stored even when the ID is 0, but LastPunchType then hides
        /// it. inShouldRequeue gives ShouldQueue its starting value.
        /// </summary>
        public RealtimeEmployeeInquiry(EntityIdentifier ID, DateTime lastPunchTime, PunchStatus lastPunchType, IWorkedHours workedHours, IEmployeeBenefit[] employeeBenefits, bool punchIsDupe, bool inShouldRequeue)
        {
            m_ID = ID;
            m_lastPunchTime = lastPunchTime;
            m_lastPunchType = lastPunchType;
            m_workedHours = workedHours;
            m_employeeBenefits = employeeBenefits;
            m_lastPunchDupe = punchIsDupe;
            shouldRequeue = inShouldRequeue;
        }
    }
}
