/*
 * Declares device-level settings. TimeFormat, IdleMessageTimeout, AmountDecimals and PowerSaveMode
 * are get-only, so callers can read but not change them through this interface, which does not
 * extend IEntity.
 */
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.BusinessEntities
{
    public interface IDeviceConfiguration
    {
        bool TipsEnabled { get; set; }
        bool TransfersEnabled { get; set; }
        ClockType TimeFormat { get; }
        int DefaultScreenTimeout { get; set; }
        int ElevatedUserScreenTimeout { get; set; }
        int IdleMessageTimeout { get; }
    	int ProgramMemoryThreshhold { get; set; }
    	int AmountDecimals { get; }
    	bool PowerSaveMode { get; }
    }
}
