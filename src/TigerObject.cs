/*
 * Fills an XML template file for the Differential Characteristics Tool from one relay and saves a
 * copy of it under the host's data folder. CreateLDToolFile first writes the edited values of six
 * setting groups into the loaded document, using the parameter data server. It then opens a
 * CommunicationHelper session to the IED, reads a number of fault records and appends one cloned
 * FaultRecord element per record. Two characters of the relay's OrderCode decide how many records
 * are read and which parameter names are read for each. At the end it resets the record selection
 * and the edit state before saving. SetParameterAccess repeats that edit-state reset when reading
 * a record fails, and RE_615Object_OnProgressMessage traces each step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DotNetMagic.Controls;
using DRAVEVIO.FI.ConfigurationWizard.Common;
using DRAVEVIO.FI.ConfigurationWizard.Common.Editor.MainEditor.Presenter;
using DRAVEVIO.FI.ConfigurationWizard.TargetFiles.SSD.HWImport;
using DRAVEVIO.FI.Core.Language;
using DRAVEVIO.FI.ObjectType.Common.Condition;
using DRAVEVIO.FI.ObjectType.Common.Condition.BasicEPS;
using DRAVEVIO.FI.ObjectType.Common.Condition.EnergizingInputs;
using DRAVEVIO.FI.ObjectType.Common.Condition.SignalMatrix;
using DRAVEVIO.FI.PropertyDefinitions;
using DRAVEVIO.FI.Tiger.UpdateTool;
using DRAVEVIO.PCM.LoadProfileFile;
using DRAVEVIO.PCM.ObjectTypes.FI.FaultRecord;
using DRAVEVIO.PCM.ObjectTypes.FI.Iec61850;
using DRAVEVIO.PCM.ObjectTypes.FI.Projecter;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IL;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.PhoenixLicense;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SMT;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SMT.TP841Server;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.SMTProjecterTool;
using DRAVEVIO.PCM.ObjectTypes.Shared;
using DRAVEVIO.PCM.PCMConfigurationWizard;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.CMTInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.CDS;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.MemoryHandling;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity.SCL;
using DRAVEVIO.PCM.PCMInterfaces.Data.CDSInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.PCMInterfaces.Data.SCLDSInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.ExceptionDispatching;
using DRAVEVIO.PCM.PCMInterfaces.IEDTypeData;
using DRAVEVIO.PCM.PCMInterfaces.MDBManagementInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.CRW;
using DRAVEVIO.PCM.PCMInterfaces.Tools.DRInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.ExtendedCRW;
using DRAVEVIO.PCM.PCMInterfaces.Tools.GDEInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.GDEInterfaces.GDECapability;
using DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM;
using DRAVEVIO.PCM.PCMInterfaces.Tools.MonitoringInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.PST;
using DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces.RelationMatrix.Elements;
using DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces.SMTCapability;
using DRAVEVIO.PCM.PCMInterfaces.Tools.UI;
using DRAVEVIO.PCM.Tools.ACTInterfaces;
using DRAVEVIO.PCM.Tools.ICMInterfaces;
using DRAVEVIO.PCM.Tools.ICMInterfaces.ColorMatrix;
using DRAVEVIO.PCM.Tools.ICMInterfaces.Elements;
using DRAVEVIO.PCM.Tools.LCT;
using DRAVEVIO.PCM.Tools.LCTInterfaces;
using DRAVEVIO.PCM.Utility;
using DRAVEVIO.PCM.Utility.Exceptions;
using FExceptionDispatchingHandler = DRAVEVIO.PCM.PCMInterfaces.ExceptionDispatching.ExceptionDispatchingHandler;
using Signal = DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces.Signal;
using CurrentStorage = System.Collections.Generic.Dictionary<System.String, System.Collections.Generic.List<System.String>>;
using ParameterQualifier = System.String;
using DRAVEVIO.PCM.PCMInterfaces.ConnectivityDataServer;
using DRAVEVIO.PCM.Utility.Logging;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities.PhoenixLicenseServer;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using DRAVEVIO.PCM.PCMInterfaces.Connectivity;
namespace DRAVEVIO.PCM.ObjectTypes.FI
{
    /// <summary>
    /// This class contains all customized functionality for the Tiger tool
    /// </summary>
    public partial class TigerObject : GlobalizedObject,
                               Tiger.IPropertyDescriptorBroker,
                               IPCMObjectType_v3,
                               IPCMStructureHooks,
                               IPCMParameterDispatcherBrokerWithIedNso,
                               IPCMParameterTypeDataBroker,
                               IPCMParameterTypeDataInterfaceVersionBroker,
                               IPCMSignalMonitoringDispatcherBroker,
                               IPCMDRDispatcherBroker,
                               IPCMConfigurationWizardBroker,
                               IPCMParameterForCommunicationBroker,
                               IPCMLanguageMappingBroker,
                               IPCMParameterDispatcherInterfaceVersionBroker,
                               IPCMACTDispatcherBroker,
                               IPCMCDSDispatcherBroker,
                               IPCMCDSTypeDataBroker,
                               IPCMCommunicationMode_v2,
                               ILCTDispatcherBroker,
                               ICMTBrokers,
                               ISCLDispatcherBroker,
                               ISCLTypeDataBroker,
                               IPCMTransactionDispatcherBroker,
                               IIEDUMDispatcherBroker,
                               IPCMProjectHooks,
                               ICMBroker,
                               IPCMDocumentViewer,
                               IPCMGetLanguageMappedParameterDataBroker,
                               IPCMMenuForCommunicationBroker,
                               IPCMLocalization_v3,
                               IPCMSMTCapabilityBroker,
                               IPCMPaDSMemoryHandling,
                               IPCMEventListDispatcherBroker,
                               IPCMGDECapabilityBroker,
                               IPCMCDSMemoryHandling
    {

        #region LD tool

        // Returns the path of the saved "<input name>_LD.xml" file, or null when writing or
        // reading over the session fails after the record count is known. A failure while reading
        // that count is rethrown instead. Errors in loading the file or reading the order code
        // happen before any session is opened. The file at fileLocation is only read; the filled
        // document is saved elsewhere.
        public string CreateLDToolFile(string fileLocation, IPCMNavigatorStructureObject iednso)
        {
            List<IEditedParameter> iEditedParameters = new List<IEditedParameter>();
            XmlDocument xmlFile = new XmlDocument();
            XmlNodeList tagCollection = null;
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = ",";
            nfi.NumberDecimalDigits = 3;
            double editValue = 0;
            // frontOrderCode is the character at index 17 of OrderCode, and middleOrderCode (next
            // line) the one at index 2. OrderCode must therefore be a string of at least 18
            // characters, or Substring throws ArgumentOutOfRangeException before anything else is
            // done.
            string frontOrderCode = ((string)iednso.Dso.GetPropertyValue("OrderCode")).Substring(17, 1);
            string middleOrderCode = ((string)iednso.Dso.GetPropertyValue("OrderCode")).Substring(2, 1);

            // The progress values rise through the method: 1, 2, 8 to 42 per setting group, 49,
            // the per-record values, 95 and 100. They only reach the trace through
            // RE_615Object_OnProgressMessage.
            RE_615Object_OnProgressMessage(this, resourceManager.GetString("LoadingTargetFile_message"), 1);
            // A missing or malformed file throws here. No session is open yet, so nothing has to
            // be ended.
            xmlFile.Load(fileLocation);
            // The setting-group values come from this data server, not from the IED session opened
            // further down.
            IParameterDataServer pds = (IParameterDataServer)iednso.Kernel.GetServiceTool("ParameterDataServer");

            // Only SettingGroup elements directly under /RED615Tool/SettingGroups are visited. A
            // group whose Name matches none of "Setting group 1" to "Setting group 6" is left as
            // loaded. The Name attribute is read without a null check, so every SettingGroup must
            // carry one.
            tagCollection = xmlFile.SelectNodes("/RED615Tool/SettingGroups/SettingGroup");
            RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroups_message"), 2);
            foreach (XmlNode settingGroup in tagCollection)
            {
                // The comparison ignores case, so "setting group 1" matches too. Each known child
                // element gets the value of the matching parameter with suffix _SG_1. The text is
                // written as InnerXml, using the value's own ToString without nfi.
                if (settingGroup.Attributes != null && string.Compare(settingGroup.Attributes["Name"].Value, "Setting group 1", true) == 0)
                {
                    RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroup_1_message"), 8);
                    // Children are matched by element name. A comment or other non-element child
                    // has a name such as "#comment", so it ends in the default branch.
                    foreach (XmlNode property in settingGroup.ChildNodes)
                    {
                        switch (property.Name)
                        {
                            case "HighOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.HiSet.setVal_SG_1", true).GetValue().ToString();
                                break;
                            case "LowOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.LoSet.setVal_SG_1", true).GetValue().ToString();
                                break;
                            case "EndSection1":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn1.setMag.f_SG_1", true).GetValue().ToString();
                                break;
                            case "SlopeSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.SpeScn2.setMag.f_SG_1", true).GetValue().ToString();
                                break;
                            case "EndSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn2.setMag.f_SG_1", true).GetValue().ToString();
                                break;
                            // SlopeSection3 is accepted as a valid child but keeps the text it has
                            // in the loaded file.
                            case "SlopeSection3":
                                break;
                            default:
                                // An unknown child only creates an error message object. The loop
                                // carries on with the next child and nothing is thrown.
                                PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                        }
                    }
                }
                else if (settingGroup.Attributes != null && string.Compare(settingGroup.Attributes["Name"].Value, "Setting group 2", true) == 0)
                {
                    // Same mapping as group 1, with suffix _SG_2.
                    RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroup_2_message"), 16);
                    foreach (XmlNode property in settingGroup.ChildNodes)
                    {
                        switch (property.Name)
                        {
                            case "HighOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.HiSet.setVal_SG_2", true).GetValue().ToString();
                                break;
                            case "LowOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.LoSet.setVal_SG_2", true).GetValue().ToString();
                                break;
                            case "EndSection1":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn1.setMag.f_SG_2", true).GetValue().ToString();
                                break;
                            case "SlopeSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.SpeScn2.setMag.f_SG_2", true).GetValue().ToString();
                                break;
                            case "EndSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn2.setMag.f_SG_2", true).GetValue().ToString();
                                break;
                            case "SlopeSection3":
                                break;
                            default:
                                PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                        }
                    }
                }
                else if (settingGroup.Attributes != null && string.Compare(settingGroup.Attributes["Name"].Value, "Setting group 3", true) == 0)
                {
                    // Same mapping with suffix _SG_3.
                    RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroup_3_message"), 24);
                    foreach (XmlNode property in settingGroup.ChildNodes)
                    {
                        switch (property.Name)
                        {
                            case "HighOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.HiSet.setVal_SG_3", true).GetValue().ToString();
                                break;
                            case "LowOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.LoSet.setVal_SG_3", true).GetValue().ToString();
                                break;
                            case "EndSection1":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn1.setMag.f_SG_3", true).GetValue().ToString();
                                break;
                            case "SlopeSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.SpeScn2.setMag.f_SG_3", true).GetValue().ToString();
                                break;
                            case "EndSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn2.setMag.f_SG_3", true).GetValue().ToString();
                                break;
                            case "SlopeSection3":
                                break;
                            default:
                                PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                        }
                    }
                }
                else if (settingGroup.Attributes != null && string.Compare(settingGroup.Attributes["Name"].Value, "Setting group 4", true) == 0)
                {
                    // Same mapping with suffix _SG_4.
                    RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroup_4_message"), 30);
                    foreach (XmlNode property in settingGroup.ChildNodes)
                    {
                        switch (property.Name)
                        {
                            case "HighOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.HiSet.setVal_SG_4", true).GetValue().ToString();
                                break;
                            case "LowOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.LoSet.setVal_SG_4", true).GetValue().ToString();
                                break;
                            case "EndSection1":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn1.setMag.f_SG_4", true).GetValue().ToString();
                                break;
                            case "SlopeSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.SpeScn2.setMag.f_SG_4", true).GetValue().ToString();
                                break;
                            case "EndSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn2.setMag.f_SG_4", true).GetValue().ToString();
                                break;
                            case "SlopeSection3":
                                break;
                            default:
                                PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                        }
                    }
                }
                else if (settingGroup.Attributes != null && string.Compare(settingGroup.Attributes["Name"].Value, "Setting group 5", true) == 0)
                {
                    // Same mapping with suffix _SG_5.
                    RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroup_5_message"), 36);
                    foreach (XmlNode property in settingGroup.ChildNodes)
                    {
                        switch (property.Name)
                        {
                            case "HighOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.HiSet.setVal_SG_5", true).GetValue().ToString();
                                break;
                            case "LowOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.LoSet.setVal_SG_5", true).GetValue().ToString();
                                break;
                            case "EndSection1":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn1.setMag.f_SG_5", true).GetValue().ToString();
                                break;
                            case "SlopeSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.SpeScn2.setMag.f_SG_5", true).GetValue().ToString();
                                break;
                            case "EndSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn2.setMag.f_SG_5", true).GetValue().ToString();
                                break;
                            case "SlopeSection3":
                                break;
                            default:
                                PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                        }
                    }
                }
                else if (settingGroup.Attributes != null && string.Compare(settingGroup.Attributes["Name"].Value, "Setting group 6", true) == 0)
                {
                    // Same mapping with suffix _SG_6. This is the last group handled; any further
                    // group names are skipped.
                    RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingSettingGroup_6_message"), 42);
                    foreach (XmlNode property in settingGroup.ChildNodes)
                    {
                        switch (property.Name)
                        {
                            case "HighOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.HiSet.setVal_SG_6", true).GetValue().ToString();
                                break;
                            case "LowOperateValue":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.LoSet.setVal_SG_6", true).GetValue().ToString();
                                break;
                            case "EndSection1":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn1.setMag.f_SG_6", true).GetValue().ToString();
                                break;
                            case "SlopeSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.SpeScn2.setMag.f_SG_6", true).GetValue().ToString();
                                break;
                            case "EndSection2":
                                property.InnerXml = pds.GetEditedParameter(iednso, "LD0.MPDIF1.EndScn2.setMag.f_SG_6", true).GetValue().ToString();
                                break;
                            case "SlopeSection3":
                                break;
                            default:
                                PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                        }
                    }
                }
            }
            RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingFaultRecord_message"), 49);
            tagCollection = xmlFile.SelectNodes("/RED615Tool/FaultRecords/FaultRecord");
            // The first FaultRecord in the loaded file serves as the template for every record
            // written. The file must therefore contain at least one, or tagCollection[0] is null.
            XmlNode parentNode = tagCollection[0].ParentNode;
            XmlNode templateNode = tagCollection[0];
            // RemoveAll clears every child and every attribute of the FaultRecords element. The
            // template stays usable as a detached node for cloning. When no record is read,
            // FaultRecords is saved empty.
            parentNode.RemoveAll();
            // This 32 never reaches the code below. The try block replaces it with the value read
            // from the IED or with 4, and its catch rethrows.
            int maxNumberOfFaultRecords = 32;
            int faultRecordCount = 0;
            List<string> parameters = new List<string>();
            PCMParameterDescription[] values = null;

            Tiger.ConPackUtilities.CommunicationHelper help = new Tiger.ConPackUtilities.CommunicationHelper();
            // The session stays open for all record reads. Each handled failure below, and the
            // normal end, calls EndSession and clears help.
            help.BeginSession(iednso);

            try
            {
                // The count is read from the IED unless middleOrderCode is "D" and frontOrderCode
                // is "A", "B" or "C". For example, "D" with "B" fixes both numbers at 4, while "D"
                // with "E" reads them.
                if (!middleOrderCode.Equals("D") || (!frontOrderCode.Equals("C") && !frontOrderCode.Equals("B") && !frontOrderCode.Equals("A")))
                {
                    parameters = new List<string>();
                    parameters.Add("LD0.FLTMSTA1.OpCnt.stVal");
                    parameters.Add("LD0.FLTMSTA1.SelRow.maxVal");
                    // values[0] is taken as the record count and values[1] as the maximum, so
                    // results must come back in the order the names were added. For example, a
                    // count of 40 with a maximum of 32 is clamped to 32.
                    values = help.ReadParameter(iednso, parameters, 5);
                    faultRecordCount = Convert.ToInt32(values[0].Value);
                    maxNumberOfFaultRecords = Convert.ToInt32(values[1].Value);

                    if (faultRecordCount > maxNumberOfFaultRecords)
                    {
                        faultRecordCount = maxNumberOfFaultRecords;
                    }
                }
                else
                {
                    maxNumberOfFaultRecords = 4;
                    faultRecordCount = 4;
                }
            }
            catch (Exception ex)
            {
                // If the count cannot be read, the method ends the session and rethrows instead of
                // returning null. "throw ex" resets the stack trace, so the text logged
                // just before is where the full trace is kept.
                PCMToolMessage pcmMessage = new PCMToolMessage("Failed to get number of fault records! " + ex.Message + " " + ex.StackTrace, Category.Error);

                help.EndSession();
                help = null;
                throw ex;
            }

            // Both branches above already keep faultRecordCount at most maxNumberOfFaultRecords,
            // so iterations ends up equal to faultRecordCount.
            int iterations = faultRecordCount;
            if (iterations > maxNumberOfFaultRecords)
            {
                iterations = maxNumberOfFaultRecords;
            }

            PCMParameterDescription desc = null;
            List<PCMParameterDescription> list = null;
            try
            {
                // Writes EditSG = 1 before any record is read. If this fails, the session ends and
                // null is returned; unlike the count failure above, nothing is rethrown.
                parameters = new List<string>();
                parameters.Add("LD0.LLN0.SGCB.EditSG");
                desc = new PCMParameterDescription("LD0.LLN0.SGCB.EditSG", 1);
                list = new List<PCMParameterDescription>();
                list.Add(desc);
                help.WriteParameter(iednso, list, 5);
                list.Clear();
            }
            catch (Exception ex)
            {
                help.EndSession();
                help = null;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            // This FLTMSTA1 list is used unchanged only when the order code is not "D" with "A",
            // "B" or "C". For those relays, each record is selected by writing SelRow and is then
            // read through these same FLTMSTA1 names. The other paths rebuild the list in the
            // loop.
            List<string> extraParameters = new List<string>();
            extraParameters.Add("LD0.FLTMSTA" + 1 + ".OpCnt.t");

            // Ten names: the time, then three values for each of three phases. The PhaseA, PhaseB
            // and PhaseC branches below index into this order.
            if (middleOrderCode.Equals("D") && frontOrderCode.Equals("A"))
            {
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MaxDifA1.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MaxRstA1.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MinRstA1.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MaxDifA2.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MaxRstA2.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MinRstA2.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MaxDifA3.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MaxRstA3.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MinRstA3.mag.f");
            }
            else
            {
                // Thirteen names: the time, then four values for each of phases A, B and C.
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MxDifAClcA.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MxRstAClcA.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".DifAmpsA.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".RstAmpsA.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MxDifAClcB.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MxRstAClcB.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".DifAmpsB.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".RstAmpsB.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MxDifAClcC.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".MxRstAClcC.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".DifAmpsC.mag.f");
                extraParameters.Add("LD0.FLTMSTA" + 1 + ".RstAmpsC.mag.f");
            }

            // counter runs from 1 to iterations inclusive. With iterations of 4, for example,
            // records 1 to 4 are handled, and with 0 the loop is skipped.
            for (int counter = 1; counter < iterations + 1; counter++)
            {
                try
                {
                    // For "D" with "A", each record has its own FLTMSTA node. For example, counter
                    // 3 reads "LD0.FLTMSTA3.OpCnt.t" and the nine phase values of FLTMSTA3.
                    if (middleOrderCode.Equals("D") && frontOrderCode.Equals("A"))
                    {
                        extraParameters.Clear();

                        extraParameters.Add("LD0.FLTMSTA" + counter + ".OpCnt.t");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MaxDifA1.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MaxRstA1.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MinRstA1.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MaxDifA2.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MaxRstA2.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MinRstA2.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MaxDifA3.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MaxRstA3.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MinRstA3.mag.f");
                    }
                    else if (middleOrderCode.Equals("D") && (frontOrderCode.Equals("C") || frontOrderCode.Equals("B")))
                    {
                        extraParameters.Clear();

                        extraParameters.Add("LD0.FLTMSTA" + counter + ".OpCnt.t");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MxDifAClcA.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MxRstAClcA.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".DifAmpsA.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".RstAmpsA.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MxDifAClcB.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MxRstAClcB.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".DifAmpsB.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".RstAmpsB.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MxDifAClcC.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".MxRstAClcC.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".DifAmpsC.mag.f");
                        extraParameters.Add("LD0.FLTMSTA" + counter + ".RstAmpsC.mag.f");
                    }
                    else
                    {
                        // Other order codes select record number counter by writing it, as a
                        // string, to SelRow of FLTMSTA1. The read below then returns that record
                        // through the FLTMSTA1 names.
                        desc = new PCMParameterDescription("LD0.FLTMSTA" + 1 + ".SelRow.Oper.ctlVal", counter.ToString());
                        list = new List<PCMParameterDescription>();
                        list.Add(desc);
                        help.WriteParameter(iednso, list, 5);
                        list.Clear();
                    }
                }
                catch (Exception ex)
                {
                    // A failed write first gives parameter editing back, then shows the error,
                    // ends the session and returns null. No file is saved, and the records
                    // appended so far are lost.
                    SetParameterAccess(help, iednso);

                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    help.EndSession();
                    help = null;
                    return null;
                }

                PCMParameterDescription[] value = null;

                try
                {
                    // The indexes used below assume the results arrive in the order of
                    // extraParameters: index 0 is the time, followed by the phase values.
                    value = help.ReadParameter(iednso, extraParameters, 5);
                }
                catch (Exception ex)
                {
                    // Same handling as a failed write: edit state reset, message box, session
                    // ended, null returned.
                    SetParameterAccess(help, iednso);
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    help.EndSession();
                    help = null;
                    return null;
                }
                int newProgress = 40;

                // Integer division. A maximum of 32 gives 50 / 32 = 1, so counter 5 reports 45. A
                // maximum of 4 gives 12, so counter 4 reports 88. The loop only runs when the
                // maximum is at least 1, so the division never sees zero.
                newProgress = 50 / maxNumberOfFaultRecords;
                newProgress = newProgress * counter + 40;
                RE_615Object_OnProgressMessage(this, resourceManager.GetString("GettingFaultRecord_message") + " " + counter, newProgress);

                XmlNode tempNode = null;
                // The template's children are overwritten in place for each record. They are then
                // cloned at the end of the iteration, so each appended record keeps its own
                // values. Children the template does not contain are simply not filled.
                foreach (XmlNode property in templateNode.ChildNodes)
                {
                    switch (property.Name)
                    {
                        case "Time":
                            String time = value[0].Value.ToString(); 
                            String[] date = null;
                            string newTime = "";

                            try
                            {
                                // The date part is expected as three dot-separated fields,
                                // reordered into year-month-day. For example, "DD.MM.YYYY
                                // hh:mm:ss.ffff" becomes "YYYY-MM-DDThh:mm:ss-ff:ff": the time
                                // before the dot, a "-", the first two digits after the dot, a ":"
                                // and the rest.
                                date = time.Split(' ')[0].Split('.');
                                newTime = date[2] + "-" + date[1] + "-" + date[0] + "T";
                                date = time.Split(' ')[1].Split('.');
                                newTime = newTime + date[0] + "-" + date[1].Substring(0, 2) + ":" + date[1].Substring(2);
                            }
                            catch (Exception ex)
                            {
                                new PCMToolMessage("IED had invalid datetime format in fault record. " + ex.Message, Category.Error);
                                newTime = "2008-1-1T00:00:00-00:00";
                            }
                            property.InnerXml = newTime;
                            break;
                        // Duration keeps the template's text.
                        case "Duration":
                            break;
                        // PhaseA reads indexes 1 to 3 in the ten-name layout, and 1 to 4 in the
                        // thirteen-name layout.
                        case "PhaseA":
                            foreach (XmlNode property2 in property.ChildNodes)
                            {
                                if (middleOrderCode.Equals("D") && frontOrderCode.Equals("A"))
                                {
                                    switch (property2.Name)
                                    {
                                        case "MaxDiffCurrent":
                                            // Each value is multiplied by 100 and written with at
                                            // most three decimals and no trailing zeros. For
                                            // example, "0.1234" becomes "12.34", and 0.123456
                                            // becomes "12.346".
                                            editValue = Convert.ToDouble(value[1].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MaxBiasCurrent":
                                            editValue = Convert.ToDouble(value[2].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MinBiasCurrent":
                                            editValue = Convert.ToDouble(value[3].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        default:
                                            PCMToolMessage pcmM1 = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                                    }
                                }
                                else
                                {
                                    // The thirteen-name layout has four values per phase. Its
                                    // child names DiffCurrent and BiasCurrent replace
                                    // MinBiasCurrent.
                                    switch (property2.Name)
                                    {
                                        case "MaxDiffCurrent":
                                            editValue = Convert.ToDouble(value[1].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MaxBiasCurrent":
                                            editValue = Convert.ToDouble(value[2].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "DiffCurrent":
                                            editValue = Convert.ToDouble(value[3].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "BiasCurrent":
                                            editValue = Convert.ToDouble(value[4].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        default:
                                            PCMToolMessage pcmM1 = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                                    }
                                }
                            }
                            break;
                        // PhaseB reads indexes 4 to 6 in the ten-name layout, and 5 to 8 in the
                        // thirteen-name layout.
                        case "PhaseB":
                            foreach (XmlNode property2 in property.ChildNodes)
                            {
                                if (middleOrderCode.Equals("D") && frontOrderCode.Equals("A"))
                                {
                                    switch (property2.Name)
                                    {
                                        case "MaxDiffCurrent":
                                            editValue = Convert.ToDouble(value[4].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MaxBiasCurrent":
                                            editValue = Convert.ToDouble(value[5].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MinBiasCurrent":
                                            editValue = Convert.ToDouble(value[6].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        default:
                                            PCMToolMessage pcmM1 = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                                    }
                                }
                                else
                                {
                                    switch (property2.Name)
                                    {
                                        case "MaxDiffCurrent":
                                            editValue = Convert.ToDouble(value[5].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MaxBiasCurrent":
                                            editValue = Convert.ToDouble(value[6].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "DiffCurrent":
                                            editValue = Convert.ToDouble(value[7].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "BiasCurrent":
                                            editValue = Convert.ToDouble(value[8].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        default:
                                            PCMToolMessage pcmM1 = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                                    }
                                }
                            }
                            break;
                        // PhaseC reads indexes 7 to 9 in the ten-name layout, and 9 to 12 in the
                        // thirteen-name layout. These are the last entries of each list.
                        case "PhaseC":
                            foreach (XmlNode property2 in property.ChildNodes)
                            {
                                if (middleOrderCode.Equals("D") && frontOrderCode.Equals("A"))
                                {
                                    switch (property2.Name)
                                    {
                                        case "MaxDiffCurrent":
                                            editValue = Convert.ToDouble(value[7].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MaxBiasCurrent":
                                            editValue = Convert.ToDouble(value[8].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MinBiasCurrent":
                                            editValue = Convert.ToDouble(value[9].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        default:
                                            PCMToolMessage pcmM1 = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                                    }
                                }
                                else
                                {
                                    switch (property2.Name)
                                    {
                                        case "MaxDiffCurrent":
                                            editValue = Convert.ToDouble(value[9].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "MaxBiasCurrent":
                                            editValue = Convert.ToDouble(value[10].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "DiffCurrent":
                                            editValue = Convert.ToDouble(value[11].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        case "BiasCurrent":
                                            editValue = Convert.ToDouble(value[12].Value, nfi);
                                            property2.InnerXml = String.Format(nfi, "{0:0.###}", editValue * 100);
                                            break;
                                        default:
                                            PCMToolMessage pcmM1 = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                                    }
                                }
                            }
                            break;
                        // An unknown element in the template record only creates an error message
                        // object; the other children are still filled.
                        default:
                            PCMToolMessage pcmMessage = new PCMToolMessage("Invalid XML format in setting groups in LD file!", Category.Error); break;
                    }
                }
                // Clone copies the element together with all its children, so later changes to the
                // template do not alter records already appended.
                tempNode = templateNode.Clone();
                parentNode.AppendChild(tempNode);
            }
            // set back to the first fault record
            try
            {
                // Runs for every order code, including the paths that never wrote SelRow. It
                // selects record 1 and then writes CnfEdit = 0, in that order.
                desc = new PCMParameterDescription("LD0.FLTMSTA1.SelRow.Oper.ctlVal", 1);
                list = new List<PCMParameterDescription>();
                list.Add(desc);
                help.WriteParameter(iednso, list, 5);
                list.Clear();
                // This is the same edit-state reset that SetParameterAccess performs after a
                // failed read.
                desc = new PCMParameterDescription("LD0.LLN0.SGCB.CnfEdit", 0);
                list.Add(desc);
                help.WriteParameter(iednso, list, 5);
                list.Clear();
            }
            catch (Exception ex)
            {
                // A failure here also returns null, even though all records were read; the file is
                // not saved.
                help.EndSession();
                help = null;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            help.EndSession();
            help = null;

            RE_615Object_OnProgressMessage(this, resourceManager.GetString("SavingLDFile_message"), 95);
            // The output name comes from the input file name. For example, "Relay.xml" becomes
            // "Relay_LD.xml" inside the "Differential Characteristics Tool" folder under
            // PCMDataLocation.
            string LDFileLocation = Path.Combine(Path.Combine(iednso.Kernel.PCMDataLocation, "Differential Characteristics Tool"), Path.GetFileNameWithoutExtension(fileLocation) + "_LD.xml");

            if (!Directory.Exists(Path.Combine(iednso.Kernel.PCMDataLocation, "Differential Characteristics Tool"))) Directory.CreateDirectory(Path.Combine(iednso.Kernel.PCMDataLocation, "Differential Characteristics Tool"));
            // An existing output file is deleted, so each run replaces the previous one.
            if (File.Exists(LDFileLocation)) File.Delete(LDFileLocation);
            xmlFile.Save(LDFileLocation);
            RE_615Object_OnProgressMessage(this, resourceManager.GetString("Ready_message"), 100);
            return LDFileLocation;
        }

        // Reports a step of the LD file creation with its percentage to the host's trace.
        private void RE_615Object_OnProgressMessage(object sender, string message, int progress)
        {
            // For example, message "M" with progress 49 writes "M (49 %)".
            Trace.WriteLine(message + " (" + progress + " %)");
        }

        // Gives the relay's parameter editing back, as the end of CreateLDToolFile does, when
        // reading the fault records fails. A failure here is only logged, so that the caller
        // can still end the session.
        private void SetParameterAccess(Tiger.ConPackUtilities.CommunicationHelper help, IPCMNavigatorStructureObject iednso)
        {
            try
            {
                // Sends CnfEdit = 0 through the caller's still-open session. This must happen
                // before the caller ends that session.
                List<PCMParameterDescription> list = new List<PCMParameterDescription>();
                list.Add(new PCMParameterDescription("LD0.LLN0.SGCB.CnfEdit", 0));
                help.WriteParameter(iednso, list, 5);
            }
            catch (Exception ex)
            {
                // Only an error message object is created and nothing is rethrown, so the caller
                // goes on to show its own error and end the session.
                new PCMToolMessage("Failed to end parameter editing! " + ex.Message, Category.Error);
            }
        }
        #endregion LD tool
    }
}
