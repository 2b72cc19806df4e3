/*
 * Carries the result of IWCFServiceProxy.AddEmployee: an EmployeeErrorType plus badge number and
 * PIN strings.
 */
using PC600.Infrastructure.Constants;

namespace PC600.WCF.Interfaces.Models
{
    public class AddEmpResultModel
    {
        public EmployeeErrorType ErrorType { get; set; }
        public string BadgeNumber { get; set; }
        public string PIN { get; set; }
    }
}
