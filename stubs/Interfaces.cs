// Stand-in for the host program: the interfaces and types that it hands to the plug-ins it
// loads, with only the members that TigerObject uses. The real host can't be had here.
using System.Collections.Generic;
using System.Diagnostics;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Data.EnumTypes
{
    public enum DataStructureType { Connectivity }

    // NodeNso is every node above the devices: the project's root, its substations and bays.
    public enum DataStructureObjectType { NodeNso, DeviceNso }
}

namespace DRAVEVIO.PCM.PCMInterfaces
{
    public enum HookPhase { Pre, Post }

    public interface IPCMKernel
    {
        object GetServiceTool(string name);
        string PCMDataLocation { get; }
        Navigator Navigator { get; }
    }

    public interface IPCMNavigatorStructureObject
    {
        string GuidValue { get; }
        DataStructureObject Dso { get; }
        IPCMKernel Kernel { get; }
        IPCMObjectType_v3 PCMObjectType { get; }
        DataStructureObjectType DataStructureObjectType { get; }
        List<IPCMNavigatorStructureObject> Children { get; }
    }

    public interface IPCMObjectType_v3
    {
        string Name { get; }
    }

    public interface IPCMStructureHooks { }
    public interface IPCMLocalization_v3 { }

    public interface IPCMProjectHooks
    {
        void ProjectClose(string serverName, string projectName, string projectGuidValue, HookPhase phase);
        void ProjectCopy(string sourceServerName, string sourceProjectName, string sourceProjectGuidValue, string targetServerName, string targetProjectName, string targetProjectGuidValue, HookPhase phase);
        void ProjectCreate(string serverName, string projectName, string projectGuidValue, HookPhase phase);
        void ProjectDelete(string serverName, string projectName, string projectGuidValue, HookPhase phase);
        void ProjectExport(string dataLocation, string serverName, string projectName, string projectGuidValue);
        void ProjectImport(string dataLocation, string serverName, string projectName, string projectGuidValue);
        void ProjectMove(string sourceServerName, string targetServerName, string projectName, string projectGuidValue, HookPhase phase);
        void ProjectOpen(string serverName, string projectName, string projectGuidValue, HookPhase phase);
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces
{
    public delegate void CDSResyncControlsEventHandler(IPCMNavigatorStructureObject nso);

    public interface IPCMConfigurationDataServer
    {
        event CDSResyncControlsEventHandler CDSResyncControlsEvent;
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer
{
    public interface IParameterDataServer
    {
        IEditedParameter GetEditedParameter(IPCMNavigatorStructureObject nso, string name, bool refresh);
    }

    public interface IEditedParameter
    {
        object GetValue();
    }

    public interface IPCMParameterTypeDataBroker { }
    public interface IPCMParameterTypeDataInterfaceVersionBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Communication
{
    // The host's link to the relays: reads and writes one online parameter of an IED.
    public interface IPCMCommunicationService
    {
        object ReadParameter(IPCMNavigatorStructureObject nso, string name, int timeout);
        void WriteParameter(IPCMNavigatorStructureObject nso, string name, object value, int timeout);
    }

    public class PCMParameterDescription
    {
        public PCMParameterDescription(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public interface IPCMCommunicationMode_v2 { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools
{
    public interface IPCMDocumentViewer
    {
        PCMDocumentVerbCollection GetDocumentVerbs(IPCMNavigatorStructureObject nso);
    }

    public class PCMDocumentVerb
    {
        public PCMDocumentVerb(string description, string path)
        {
            Description = description;
            Path = path;
        }

        public string Description { get; private set; }
        public string Path { get; private set; }
    }

    public class PCMDocumentVerbCollection : List<PCMDocumentVerb> { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.CRW
{
    public interface ITransactionDispatcher { }

    public interface IPCMTransactionDispatcherBroker
    {
        ITransactionDispatcher GetTransactionDispatcher(IPCMNavigatorStructureObject nso);
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    public interface IIEDUMDispatcher { }
    public interface IIEDUMTypeDataBroker { }

    public interface IIEDUMDispatcherBroker
    {
        IIEDUMDispatcher GetIEDUMDispatcher();
        IIEDUMTypeDataBroker GetIEDUMTypeDataBroker();
    }
}

namespace DRAVEVIO.PCM.Utility.Logging
{
    public enum Category { Error }
}

namespace DRAVEVIO.PCM.Utility.Exceptions
{
    // Creating a message logs it to the host's trace; nothing is shown to the user.
    public class PCMToolMessage
    {
        public PCMToolMessage(string message, Category category)
        {
            Trace.WriteLine(category + ": " + message);
        }
    }
}

namespace DRAVEVIO.PCM.ObjectTypes
{
    public class GlobalizedObject { }

    public interface IPCMParameterForCommunicationBroker { }
    public interface IPCMLanguageMappingBroker { }
    public interface IPCMGetLanguageMappedParameterDataBroker { }
    public interface IPCMMenuForCommunicationBroker { }
}

namespace DRAVEVIO.PCM.PCMConfigurationWizard
{
    public interface IPCMConfigurationWizardBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.ExceptionDispatching
{
    public class ExceptionDispatchingHandler { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces
{
    public class Signal { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces.SMTCapability
{
    public interface IPCMSMTCapabilityBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.PST
{
    public interface IPCMParameterDispatcherBrokerWithIedNso { }
    public interface IPCMParameterDispatcherInterfaceVersionBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.MonitoringInterfaces
{
    public interface IPCMSignalMonitoringDispatcherBroker { }
    public interface IPCMEventListDispatcherBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces
{
    public interface IPCMDRDispatcherBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.GDEInterfaces.GDECapability
{
    public interface IPCMGDECapabilityBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Connectivity
{
    public interface ISCLDispatcherBroker { }
    public interface ISCLTypeDataBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS
{
    public interface IPCMCDSDispatcherBroker { }
    public interface IPCMCDSTypeDataBroker { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Connectivity.MemoryHandling
{
    public interface IPCMPaDSMemoryHandling { }
    public interface IPCMCDSMemoryHandling { }
}

namespace DRAVEVIO.PCM.PCMInterfaces.CMTInterfaces
{
    public interface ICMTBrokers { }
}

namespace DRAVEVIO.PCM.Tools.ACTInterfaces
{
    public interface IPCMACTDispatcherBroker { }
}

namespace DRAVEVIO.PCM.Tools.LCT
{
    public interface ILCTDispatcherBroker { }
}

namespace DRAVEVIO.PCM.Tools.ICMInterfaces
{
    public interface ICMBroker { }
}
