// Stand-in for the host program's services and the relay behind them, held in memory: the
// parameter data server, the configuration data server and the communication service. The
// real host and relays can't be had here.
using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

namespace DRAVEVIO.PCM.Data
{
    // Holds each IED's edited (offline) setting values by parameter name.
    public class ParameterDataServer : IParameterDataServer
    {
        private readonly Dictionary<string, Dictionary<string, object>> values = new Dictionary<string, Dictionary<string, object>>();

        public Dictionary<string, object> EditedValues(IPCMNavigatorStructureObject nso)
        {
            if (!values.ContainsKey(nso.GuidValue)) values[nso.GuidValue] = new Dictionary<string, object>();
            return values[nso.GuidValue];
        }

        public IEditedParameter GetEditedParameter(IPCMNavigatorStructureObject nso, string name, bool refresh)
        {
            return new EditedParameter(EditedValues(nso)[name]);
        }

        private class EditedParameter : IEditedParameter
        {
            private readonly object value;

            public EditedParameter(object value)
            {
                this.value = value;
            }

            public object GetValue()
            {
                return value;
            }
        }
    }

    public class ConfigurationDataServer : IPCMConfigurationDataServer
    {
        public event CDSResyncControlsEventHandler CDSResyncControlsEvent;

        // The host has resynced the controls of nso with the configuration data.
        public void Resync(IPCMNavigatorStructureObject nso)
        {
            if (CDSResyncControlsEvent != null) CDSResyncControlsEvent(nso);
        }
    }

    // The relays as the communication service reaches them: each IED's online values by
    // parameter name, and its stored fault records by row (row 1 first), each a set of values
    // under the FLTMSTA1 names. Writing a row number n to LD0.FLTMSTA1.SelRow.Oper.ctlVal makes
    // row n's values the ones that reads of those names return; a row it doesn't keep changes
    // nothing.
    public class RelayCommunicationService : IPCMCommunicationService
    {
        private readonly Dictionary<string, Dictionary<string, object>> values = new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<string, List<Dictionary<string, object>>> records = new Dictionary<string, List<Dictionary<string, object>>>();

        public Dictionary<string, object> OnlineValues(IPCMNavigatorStructureObject nso)
        {
            if (!values.ContainsKey(nso.GuidValue)) values[nso.GuidValue] = new Dictionary<string, object>();
            return values[nso.GuidValue];
        }

        public List<Dictionary<string, object>> FaultRecords(IPCMNavigatorStructureObject nso)
        {
            if (!records.ContainsKey(nso.GuidValue)) records[nso.GuidValue] = new List<Dictionary<string, object>>();
            return records[nso.GuidValue];
        }

        public object ReadParameter(IPCMNavigatorStructureObject nso, string name, int timeout)
        {
            object value;
            if (!OnlineValues(nso).TryGetValue(name, out value))
                throw new TimeoutException("The IED did not answer for " + name + " within " + timeout + " s.");
            return value;
        }

        public void WriteParameter(IPCMNavigatorStructureObject nso, string name, object value, int timeout)
        {
            OnlineValues(nso)[name] = value;
            int row;
            if (name == "LD0.FLTMSTA1.SelRow.Oper.ctlVal" && int.TryParse(Convert.ToString(value), out row) && row >= 1 && row <= FaultRecords(nso).Count)
                foreach (KeyValuePair<string, object> recordValue in FaultRecords(nso)[row - 1]) OnlineValues(nso)[recordValue.Key] = recordValue.Value;
        }
    }
}
