/*
 * Exposes an IoTResource's rule operations over WCF, forwarding each call to the matching
 * RuleService_* method: evaluating an event, reading extension objects, and reading or replacing
 * the rule set. It keeps no state beyond the wrapped resource.
 */
using System;
using System.Linq;
using System.ServiceModel;
using IoT;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// A single instance serves all calls, and exception details reach clients in faults.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class RuleServiceWS : IIoTRuleEngineDevice_RuleServiceWSService
    {
        private IoTResource m_iotResource;

        public RuleServiceWS(IoTResource theResource)
        {
            m_iotResource = theResource;
        }

        #region IIoTRuleEngineDevice_RuleServiceWSService Members

        public void EvaluateRules(string IoTEvent)
        {
            m_iotResource.RuleService_EvaluateRules(IoTEvent);
        }

        public string GetExtensionObjects()
        {
            return m_iotResource.RuleService_GetExtensionObjects();
        }

        public string GetRuleSet()
        {
            return m_iotResource.RuleService_GetRuleSet();
        }

        public void SetRuleSet(string ruleset)
        {
            m_iotResource.RuleService_SetRuleSet(ruleset);
        }

        #endregion
    }
}
