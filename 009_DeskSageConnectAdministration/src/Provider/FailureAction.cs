/*
 * Pairs a service recovery action type with an integer delay; the parameterless constructor leaves
 * both at their defaults, so Type is the enum's zero value and Delay is 0.
 */
namespace Desk.SageConnect.Administration.Provider
{
    public class FailureAction
    {
        public FailureAction()
        {
        }

        public FailureAction(ServiceRecoveryOptionHelper.RecoverAction actionType, int actionDelay)
        {
            Type = actionType;
            Delay = actionDelay;
        }

        #region Properties

        public ServiceRecoveryOptionHelper.RecoverAction Type { get; set; }

        public int Delay { get; set; }

        #endregion
    }
}
