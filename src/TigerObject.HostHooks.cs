using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SMT;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.MemoryHandling;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.Utility.Exceptions;
using System.Resources;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.MonitoringInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DR;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMConfigurationWizard;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CW;
using DRAVEVIO.PCM.ObjectTypes.FI;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger;
using DRAVEVIO.PCM.Tools.LCTInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CMTInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SCLBranch;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConnectivityBranch;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS;
using DRAVEVIO.PCM.PCMInterfaces.Tools.CRW;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CRW;
using DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IEDUM;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.EventBranch;
using DRAVEVIO.PCM.Tools.ICMInterfaces;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ICMBranch;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.FAB;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.LCT;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.Localization;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.Parameters;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CDS;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.DR;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SignalMonitoring;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SCL;
using DRAVEVIO.PCM.PCMInterfaces.Tools.GDEInterfaces.GDECapability;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.GDE.GDECapabilityBranch;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CMT;


namespace DRAVEVIO.PCM.ObjectTypes.FI
{
    /// <summary>
	/// This class implements all interfaces, which are defined by the CIF-Process.
	/// </summary>
    public partial class TigerObject : GlobalizedObject,
        DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IPropertyDescriptorBroker,
        DRAVEVIO.PCM.PCMInterfaces.IPCMObjectType_v3,
        DRAVEVIO.PCM.PCMInterfaces.IPCMStructureHooks,
        System.IDisposable,
        DRAVEVIO.PCM.PCMInterfaces.Tools.PST.IPCMParameterDispatcherBrokerWithIedNso,
        DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer.IPCMParameterTypeDataBroker,
        DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer.IPCMParameterTypeDataInterfaceVersionBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.MonitoringInterfaces.IPCMSignalMonitoringDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces.IPCMDRDispatcherBroker,
        DRAVEVIO.PCM.PCMConfigurationWizard.IPCMConfigurationWizardBroker,
        DRAVEVIO.PCM.ObjectTypes.IPCMParameterForCommunicationBroker,
        DRAVEVIO.PCM.ObjectTypes.IPCMLanguageMappingBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.PST.IPCMParameterDispatcherInterfaceVersionBroker,
        DRAVEVIO.PCM.Tools.ACTInterfaces.IPCMACTDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS.IPCMCDSDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS.IPCMCDSTypeDataBroker,
        DRAVEVIO.PCM.PCMInterfaces.Communication.IPCMCommunicationMode_v2,
        DRAVEVIO.PCM.Tools.LCT.ILCTDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.CMTInterfaces.ICMTBrokers,
        DRAVEVIO.PCM.PCMInterfaces.Connectivity.ISCLDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.Connectivity.ISCLTypeDataBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.CRW.IPCMTransactionDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.IIEDUMDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.IPCMProjectHooks,
        DRAVEVIO.PCM.Tools.ICMInterfaces.ICMBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.IPCMDocumentViewer,
        DRAVEVIO.PCM.ObjectTypes.IPCMGetLanguageMappedParameterDataBroker,
        DRAVEVIO.PCM.ObjectTypes.IPCMMenuForCommunicationBroker,
        DRAVEVIO.PCM.PCMInterfaces.IPCMLocalization_v3,
        DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces.SMTCapability.IPCMSMTCapabilityBroker,
        DRAVEVIO.PCM.PCMInterfaces.Connectivity.MemoryHandling.IPCMPaDSMemoryHandling,
        DRAVEVIO.PCM.PCMInterfaces.Tools.MonitoringInterfaces.IPCMEventListDispatcherBroker,
        DRAVEVIO.PCM.PCMInterfaces.Tools.GDEInterfaces.GDECapability.IPCMGDECapabilityBroker,
        DRAVEVIO.PCM.PCMInterfaces.Connectivity.MemoryHandling.IPCMCDSMemoryHandling

 	{
        private DRAVEVIO.PCM.PCMInterfaces.IPCMKernel kernel;
        private ResourceManager resourceManager;
        // The plug-in's version, written to each device's ConPackRevision at project open.
        private string connpackVersion;
        // The temporary folders that the SCL dispatcher of the current session creates.
        private List<string> l_SclDispTempFolders;
        // The AD type data built for each device, by the NSO's GuidValue.
        private Dictionary<string, System.Xml.XmlDocument> ad_type_data_documents;

        /// <summary>
        /// Created by the host, which hands in its kernel.
        /// </summary>
        public TigerObject(DRAVEVIO.PCM.PCMInterfaces.IPCMKernel kernel)
        {
            this.kernel = kernel;
            resourceManager = new ResourceManager(typeof(TigerObject));
            connpackVersion = typeof(TigerObject).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The name of this object type.
        /// </summary>
        public string Name
        {
            get { return GetType().Name; }
        }

        public void Dispose()
        {
            DeleteSCLDispatcherTempFiles();
        }

        /// <summary>
		/// Creation of a transactionDispatcher to handle the tool connection to the device within an Online Configuration session.
		/// </summary>
		/// <param name="nso">The NSO, on which the OCD action starts.</param>
		/// <returns>The created transactionDispatcher.</returns>
		/// <remarks>This dispatcher will not be reused for the next Online Configuration session. 
		/// Therefore it is not necessary to reset variables within the method Close() in the TransactionDispatcher.</remarks>
		public DRAVEVIO.PCM.PCMInterfaces.Tools.CRW.ITransactionDispatcher GetTransactionDispatcher(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
		{
			// Removes the temporary folders left by the previous SCL dispatcher, then starts a new
			// empty list, so each Online Configuration session tracks only the folders it creates
			// itself.
			DeleteSCLDispatcherTempFiles();
			l_SclDispTempFolders = new List<string>();
			
			// Clear the NSO based AD type data.
        	if (ad_type_data_documents != null && ad_type_data_documents.ContainsKey(nso.GuidValue))
			{
				// The entry is set to null rather than removed, so the key for this NSO stays in
				// the dictionary; the AD type data for this device is then built again in the new
				// session instead of being reused from an earlier one.
				ad_type_data_documents[nso.GuidValue] = null;
			}
			
			// A new dispatcher is created on every call, which is why
			// TransactionDispatcher.Close() does not have to reset its state.
			return new DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CRW.TransactionDispatcher();
		}

        // Deletes the temporary folders, with their content, that the SCL dispatcher left.
        private void DeleteSCLDispatcherTempFiles()
        {
            if (l_SclDispTempFolders == null)
                return;
            foreach (string folder in l_SclDispTempFolders)
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Creation of a dispatcher to handle the update tool connection to the device within an Update session.
        /// </summary>
        /// <returns>The created IEDUMDispatcher.</returns>
        /// <remarks>This dispatcher will be reused for the next Update tool.</remarks>
        public DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.IIEDUMDispatcher GetIEDUMDispatcher()
        {
            // A new instance is returned on every call; no dispatcher is cached in this method.
            return new DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IEDUM.IEDUMDispatcher();
        }


        /// <summary>
        /// Creation of the IIEDUMTypeDataBroker.
        /// </summary>
        /// <returns>The created IEDUMTypeDataBroker.</returns>
        /// <remarks>This method will be called only once per Connectivity unit type.</remarks>
        public DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.IIEDUMTypeDataBroker GetIEDUMTypeDataBroker()
        {
            // No instance is kept here, so any second call returns a separate broker.
            return new DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IEDUM.IEDUMTypeDataBroker();
        }


        /// <summary>
        /// Handles the closing of the project.
        /// </summary>
        /// <param name="serverName">Name of the project server.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="phase">Phase of handling the Hook.</param>
        public void ProjectClose(
            string serverName,
            string projectName,
            string projectGuidValue,
            DRAVEVIO.PCM.PCMInterfaces.HookPhase phase)
        {
        }

        /// <summary>
        /// Handles the copy of the project.
        /// </summary>
        /// <param name="sourceProjectName">The projects name of the project which will be copied.</param>
        /// <param name="sourceServerName">The server name of the project which will be copied.</param>
        public void ProjectCopy(
            string sourceServerName,
            string sourceProjectName,
            string sourceProjectGuidValue,
            string targetServerName,
            string targetProjectName,
            string targetProjectGuidValue,
            DRAVEVIO.PCM.PCMInterfaces.HookPhase phase)
        {
        }

        // Nothing is done on project creation; the hook is implemented only to satisfy
        // IPCMProjectHooks.
        public void ProjectCreate(
            string serverName,
            string projectName,
            string projectGuidValue,
            DRAVEVIO.PCM.PCMInterfaces.HookPhase phase)
        {
        }

        /// <summary>
        /// Handles the deleting of a project.
        /// </summary>
        /// <param name="serverName">Name of the project server.</param>
        /// <param name="projectName">Name of the project.</param>
        public void ProjectDelete(
            string serverName,
            string projectName,
            string projectGuidValue,
            DRAVEVIO.PCM.PCMInterfaces.HookPhase phase)
        {
        }

        /// <summary>
        /// Handles the exporting of a project.
        /// </summary>
        /// <param name="serverName">Name of the project server.</param>
        /// <param name="projectName">Name of the project.</param>
        public void ProjectExport(
            string dataLocation,
            string serverName,
            string projectName,
            string projectGuidValue)
        {

        }

        /// <summary>
        /// Handles the importing of a project.
        /// </summary>
        /// <param name="serverName">Name of the project server.</param>
        /// <param name="projectName">Name of the project.</param>
        public void ProjectImport(
            string dataLocation,
            string serverName,
            string projectName,
            string projectGuidValue)
        {

        }

        /// <summary>
        /// Handles the moving of a project.
        /// </summary>
        /// <param name="sourceProjectName">The projects name of the project which will be moved.</param>
        /// <param name="sourceServerName">The server name of the project which will be moved.</param>
        public void ProjectMove(
            string sourceServerName,
            string targetServerName,
            string projectName,
            string projectGuidValue,
            DRAVEVIO.PCM.PCMInterfaces.HookPhase phase)
        {
        }

        /// <summary>
        /// Handles the opening of a project.
        /// </summary>
        /// <param name="serverName">Name of the project server.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="phase">Phase of handling the Hook.</param>
        public void ProjectOpen(
            string serverName,
            string projectName,
            string projectGuidValue,
            DRAVEVIO.PCM.PCMInterfaces.HookPhase phase)
        {
            // The work runs only in the Post phase, after the project is open and its Connectivity
            // structure can be read; every other phase does nothing.
            if (phase == DRAVEVIO.PCM.PCMInterfaces.HookPhase.Post)
            {
                // The root stays null until the Connectivity structure has been read below.
                DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject root = null;
                // This list is replaced by the result of GetChildNsos, so this empty instance is
                // never used.
                List<IPCMNavigatorStructureObject> deviceList = new List<IPCMNavigatorStructureObject>();

                // Get CDS interface to subcribe a event in CDS resync
                DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.IPCMConfigurationDataServer cds =
                    (DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.IPCMConfigurationDataServer)this.kernel.GetServiceTool("ConfigurationDataServer");
                // The handler is added on every Post-phase open and is never removed in this file,
                // so opening projects repeatedly in one session adds the same handler to the CDS
                // event again.
                cds.CDSResyncControlsEvent += new DRAVEVIO.PCM.PCMInterfaces.CDSInterfaces.CDSResyncControlsEventHandler(cds_CDSResyncControlsEvent);

                //Get root
                root = this.kernel.Navigator.GetStructure(DRAVEVIO.PCM.Data.EnumTypes.DataStructureType.Connectivity).GetRoot();

                //Collect 620 devices to list.
                deviceList = ConPackUtilities.GetChildNsos(root, DRAVEVIO.PCM.Data.EnumTypes.DataStructureObjectType.DeviceNso);

                // Do CRW stuff to devices.
                foreach (IPCMNavigatorStructureObject nso in deviceList)
                {
                    // GetChildNsos returns every device NSO in the structure, and this check
                    // restricts the changes to devices of this object type.
                    if (nso.PCMObjectType.Name == this.Name)
                    {
                        //Reset CRW -removal flag at project open because of potential project corruption.
                        ConPackUtilities.SetCRWOngoing(nso, false);

                        // If the conpack revision property is available, set its value
                        if (nso.Dso.HasProperty("ConPackRevision"))
                            nso.Dso.SetPropertyValue("ConPackRevision", this.connpackVersion);
                    }
                }
            }
        }

        // After the CDS resync of a device, its AD type data is built again.
        private void cds_CDSResyncControlsEvent(DRAVEVIO.PCM.PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            if (ad_type_data_documents != null && ad_type_data_documents.ContainsKey(nso.GuidValue))
            {
                ad_type_data_documents[nso.GuidValue] = null;
            }
        }

        /// <summary>
        /// Returns a list of document verbs (self-descriptive objects).
        /// The returned objects define a description and a file or URL path.
        /// </summary>
        /// <returns>A list of document verbs.</returns>
        public PCMInterfaces.Tools.PCMDocumentVerbCollection GetDocumentVerbs(PCMInterfaces.IPCMNavigatorStructureObject nso)
        {
            // Each entry pairs a localized label with a file path; a PDF or HTM entry is added
            // only when its file exists.
            DRAVEVIO.PCM.PCMInterfaces.Tools.PCMDocumentVerbCollection list = new DRAVEVIO.PCM.PCMInterfaces.Tools.PCMDocumentVerbCollection();

            // Both path and pathDocument start out as the folder name "Documents" and are replaced
            // by full paths below.
            string path = "";

            string pathDocument = "Documents";
            // defaultLanguage later holds the English IEC folder, which is the fallback for every
            // file that cannot be found in the device language.
            string defaultLanguage = "Documents";

            string autoReclosingHelper = "";
            string LabelPrintTool = "";
            string technicalmanual = "";
            string iec103Manual = "";
            string dnpPointlist = "";
            // This number is passed as the final argument to the AR Helper when a technical manual
            // is found.
            string version = "154";

            // The documents root is two folders above the folder of this assembly. For example,
            // with the assembly in <root>\A\B\x.dll, path becomes <root>, and the documents are
            // read from <root>\Documents\<language>\<standard>.
            path = Path.GetDirectoryName(GetType().Assembly.Location);
            // Directory.GetParent(...).Parent is null when the assembly is fewer than two levels
            // below a drive root, and then FullName throws an exception.
            path = Directory.GetParent(path).Parent.FullName;

            defaultLanguage = Path.Combine(Path.Combine(Path.Combine(path, pathDocument), "EN"), "IEC");
            // This is the first choice of folder: Documents\<language of the NSO>\<standard of the
            // NSO>.
            pathDocument = Path.Combine(Path.Combine(Path.Combine(path, pathDocument), ConPackUtilities.GetLanguage(nso)), ConPackUtilities.GetStandard(nso));
            
            // The fallback goes in two steps: first the same language with IEC, then English IEC.
            if (!Directory.Exists(pathDocument))
            {   //if ANSI, ANSI path does not exist, so look for the language in IEC
                pathDocument = Path.Combine(Path.Combine(Path.Combine(path, "Documents"), ConPackUtilities.GetLanguage(nso)), "IEC");
                if (!Directory.Exists(pathDocument))
                {   //if there is no given language available -> default to English IEC
                    pathDocument = defaultLanguage;
                }
            }

            // Try to locate AR Helper and LabelPrint tool.
            try
            {
                // Throws if pathDocument does not exist, which is possible when the English IEC
                // folder itself is missing; the catch below then handles it.
                string[] files = Directory.GetFiles(pathDocument);
                foreach (string file in files)
                {
                    // The prefix match is case-sensitive, but the extension match ignores case. If
                    // several files match, the last one returned by GetFiles is used, and the
                    // order GetFiles returns files in is not guaranteed.
                    if (Path.GetFileName(file).StartsWith("AutoReclosingHelp") && string.Compare(Path.GetExtension(file), ".exe", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        autoReclosingHelper = file;
                    }
                    if (Path.GetFileName(file).StartsWith("LabelPrint") && string.Compare(Path.GetExtension(file), ".exe", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        LabelPrintTool = file;
                    }
                }

                //if arhelper not found go find it english version
                if (autoReclosingHelper == "")
                {
                    files = Directory.GetFiles(defaultLanguage);
                    foreach (string file in files)
                    {
                        if (Path.GetFileName(file).StartsWith("AutoReclosingHelp") && string.Compare(Path.GetExtension(file), ".exe", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            autoReclosingHelper = file;
                        }
                    }
                }

                //if labelprint not found go find it english version
                if (LabelPrintTool == "")
                {
                    // If the English folder is also the chosen folder, it is read a second time
                    // and again gives nothing.
                    files = Directory.GetFiles(defaultLanguage);
                    foreach (string file in files)
                    {
                        if (Path.GetFileName(file).StartsWith("LabelPrint") && string.Compare(Path.GetExtension(file), ".exe", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            LabelPrintTool = file;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the constructor is called and the object is discarded; the exception stops
                // the tool search but not the document list, which has its own try block.
                new DRAVEVIO.PCM.Utility.Exceptions.PCMToolMessage("Getting AR Helper path failed. " + e.Message, DRAVEVIO.PCM.Utility.Logging.Category.Error);
            }

            // Product guide -> Technical data
            try
            {
                // Each document below is looked up first in the chosen language folder and then in
                // English IEC, and only the first match is added. The order of the list.Add calls
                // sets the order of the menu entries.
                if (File.Exists(Path.Combine(pathDocument, "REM620 Product Guide.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("productGuide"), Path.Combine(pathDocument, "REM620 Product Guide.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "REM620 Product Guide.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("productGuide"), Path.Combine(defaultLanguage, "REM620 Product Guide.pdf")));
                }

                // Installation manual
                if (File.Exists(Path.Combine(pathDocument, "620 Series Installation Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("installationManual"), Path.Combine(pathDocument, "620 Series Installation Manual.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series Installation Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("installationManual"), Path.Combine(defaultLanguage, "620 Series Installation Manual.pdf")));
                }
                // Operation manual
                if (File.Exists(Path.Combine(pathDocument, "620 Series Operation Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("operationManual"), Path.Combine(pathDocument, "620 Series Operation Manual.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series Operation Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("operationManual"), Path.Combine(defaultLanguage, "620 Series Operation Manual.pdf")));
                }

                // REM620 Application manual
                if (File.Exists(Path.Combine(pathDocument, "REM620 Application Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("applicationManual"), Path.Combine(pathDocument, "REM620 Application Manual.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "REM620 Application Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("applicationManual"), Path.Combine(defaultLanguage, "REM620 Application Manual.pdf")));
                }
                                
                //620 Series Technical Manual
                if (File.Exists(Path.Combine(pathDocument, "620 Series Technical Manual.pdf")))
                {
                    // The path is kept because it becomes an argument for the AR Helper when the
                    // helper is started.
                    technicalmanual = Path.Combine(pathDocument, "620 Series Technical Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("technicalManual"), technicalmanual));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series Technical Manual.pdf")))
                {
                    technicalmanual = Path.Combine(defaultLanguage, "620 Series Technical Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("technicalManual"), technicalmanual));
                }

                // 620 Series Engineering Manual IEC
                if (File.Exists(Path.Combine(pathDocument, "620 Series Engineering Manual.pdf")))
                {
                   
                   list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iecEngineeringManual"), Path.Combine(pathDocument, "620 Series Engineering Manual.pdf")));
                   
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series Engineering Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iecEngineeringManual"), Path.Combine(defaultLanguage, "620 Series Engineering Manual.pdf")));
                }

                //620 Series IEC 61850 Engineering Guide
                if (File.Exists(Path.Combine(pathDocument, "620 Series IEC 61850 Engineering Guide.pdf")))
                {
                    // This sets the same variable that the IEC 103 point list uses below; the
                    // value it ends with does not affect anything else in this method.
                    iec103Manual = Path.Combine(pathDocument, "620 Series IEC 61850 Engineering Guide.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iec61850EngineeringGuide"), iec103Manual));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series IEC 61850 Engineering Guide.pdf")))
                {
                    iec103Manual = Path.Combine(defaultLanguage, "620 Series IEC 61850 Engineering Guide.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iec61850EngineeringGuide"), iec103Manual));
                }
                
                // Show parameterlist.
                if (File.Exists(Path.Combine(pathDocument, "RE_620 Parameters_1YHT904683A.htm")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("parameterlist"), Path.Combine(pathDocument, "RE_620 Parameters_1YHT904683A.htm")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "RE_620 Parameters_1YHT904683A.htm")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("parameterlist"), Path.Combine(defaultLanguage, "RE_620 Parameters_1YHT904683A.htm")));
                }
                
                // Show Modbus communication protocol manual.
                if (File.Exists(Path.Combine(pathDocument, "620 Series Modbus Communication Protocol Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("modbusManual"), Path.Combine(pathDocument, "620 Series Modbus Communication Protocol Manual.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series Modbus Communication Protocol Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("modbusManual"), Path.Combine(defaultLanguage, "620 Series Modbus Communication Protocol Manual.pdf")));
                }


                //REM620 Modbus Point List Manual
                if (File.Exists(Path.Combine(pathDocument, "REM620 Modbus Point List Manual.pdf")))
                {
                    // dnpPointlist also stores the Modbus point list path; the DNP3 block below
                    // overwrites it and the value is not read afterwards.
                    dnpPointlist = Path.Combine(pathDocument, "REM620 Modbus Point List Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("modbusPointList"), dnpPointlist));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "REM620 Modbus Point List Manual.pdf")))
                {
                    dnpPointlist = Path.Combine(defaultLanguage, "REM620 Modbus Point List Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("modbusPointList"), dnpPointlist));
                }

                // Show IEC 60870-5-103 communication protocol manual.
                if (File.Exists(Path.Combine(pathDocument, "620 Series IEC 60870-5-103 Communication Protocol Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iec103Manual"), Path.Combine(pathDocument, "620 Series IEC 60870-5-103 Communication Protocol Manual.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series IEC 60870-5-103 Communication Protocol Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iec103Manual"), Path.Combine(defaultLanguage, "620 Series IEC 60870-5-103 Communication Protocol Manual.pdf")));
                }

                //REM620 IEC 60870-5-103 Point List Manual
                if (File.Exists(Path.Combine(pathDocument, "REM620 IEC 60870-5-103 Point List Manual.pdf")))
                {
                    iec103Manual = Path.Combine(pathDocument, "REM620 IEC 60870-5-103 Point List Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iec103PointList"), iec103Manual));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "REM620 IEC 60870-5-103 Point List Manual.pdf")))
                {
                    iec103Manual = Path.Combine(defaultLanguage, "REM620 IEC 60870-5-103 Point List Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("iec103PointList"), iec103Manual));
                }
                                
                // Show dnp communication protocol manual.
                if (File.Exists(Path.Combine(pathDocument, "620 Series DNP3 Communication Protocol Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("dnpManual"), Path.Combine(pathDocument, "620 Series DNP3 Communication Protocol Manual.pdf")));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "620 Series DNP3 Communication Protocol Manual.pdf")))
                {
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("dnpManual"), Path.Combine(defaultLanguage, "620 Series DNP3 Communication Protocol Manual.pdf")));
                }

                //REM620 DNP3 Point List Manual
                if (File.Exists(Path.Combine(pathDocument, "REM620 DNP3 Point List Manual.pdf")))
                {
                    dnpPointlist = Path.Combine(pathDocument, "REM620 DNP3 Point List Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("dnpPointList"), dnpPointlist));
                }
                else if (File.Exists(Path.Combine(defaultLanguage, "REM620 DNP3 Point List Manual.pdf")))
                {
                    dnpPointlist = Path.Combine(defaultLanguage, "REM620 DNP3 Point List Manual.pdf");
                    list.Add(new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("dnpPointList"), dnpPointlist));
                }
            }
            catch
            {
            }

            // AR Helper
            if (File.Exists(autoReclosingHelper))
            {
                PCMInterfaces.Tools.PCMDocumentVerb doc2 = new DRAVEVIO.PCM.PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("arHelper"), autoReclosingHelper);
                if (technicalmanual.Length > 0)
                {
                    // The arguments follow a "?" after the executable path: the technical manual
                    // path in quotes, then the version. For example:
                    // C:\x\AutoReclosingHelp.exe?"C:\x\620 Series Technical Manual.pdf" 154.
                    doc2 = new DRAVEVIO.PCM.PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("arHelper"), autoReclosingHelper + "?\"" + technicalmanual + "\" " + version);
                }
                list.Add(doc2);
            }

            // Label Printing
            if (File.Exists(LabelPrintTool))
            {
                // The label print tool is started with no arguments, because arg is always empty.
                string arg = "";

                PCMInterfaces.Tools.PCMDocumentVerb doc3 = new PCMInterfaces.Tools.PCMDocumentVerb(resourceManager.GetString("labelPrinting"), LabelPrintTool + arg);
                list.Add(doc3);
            }

            // The list is never null; it is empty when no files were found.
            return list;
        }
    }
}
