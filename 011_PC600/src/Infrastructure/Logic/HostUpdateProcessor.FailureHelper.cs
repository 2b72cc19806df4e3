/*
 * Holds the step picked for failure injection and the per-step check, which returns false for
 * every step.
 */
using System;
namespace PC600.Infrastructure.Logic {
    public partial class HostUpdateProcessor {
        private UpdateStepEnum FailStep = UpdateStepEnum.FingerTemplates;
        private Boolean ShouldInjectFailure(UpdateStepEnum Current) {
            Boolean result = false;
            return result;
        }
    }
}
