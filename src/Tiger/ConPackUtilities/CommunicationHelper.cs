using System.Collections.Generic;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;

namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities
{
    /// <summary>
    /// Reads and writes the online parameters of a relay through the host's communication
    /// service. A failed read or write throws; the caller handles it.
    /// </summary>
    public class CommunicationHelper
    {
        private IPCMCommunicationService service;

        /// <summary>
        /// Opens a session with the communication service of the NSO's kernel.
        /// </summary>
        public void BeginSession(IPCMNavigatorStructureObject nso)
        {
            service = (IPCMCommunicationService)nso.Kernel.GetServiceTool("CommunicationService");
        }

        /// <summary>
        /// Reads the named parameters and returns their values in the order asked.
        /// </summary>
        public PCMParameterDescription[] ReadParameter(IPCMNavigatorStructureObject nso, List<string> names, int timeout)
        {
            PCMParameterDescription[] values = new PCMParameterDescription[names.Count];
            for (int i = 0; i < names.Count; i++)
            {
                values[i] = new PCMParameterDescription(names[i], service.ReadParameter(nso, names[i], timeout));
            }
            return values;
        }

        /// <summary>
        /// Writes the given values, in their order.
        /// </summary>
        public void WriteParameter(IPCMNavigatorStructureObject nso, List<PCMParameterDescription> values, int timeout)
        {
            foreach (PCMParameterDescription value in values)
            {
                service.WriteParameter(nso, value.Name, value.Value, timeout);
            }
        }

        /// <summary>
        /// Lets the session go.
        /// </summary>
        public void EndSession()
        {
            service = null;
        }
    }
}
