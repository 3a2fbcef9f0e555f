// Stand-in for the host program and the other products it ships with: the namespaces that
// this plug-in's files import but whose types they never use. Compiled into Tiger.dll (see
// src/Tiger.csproj), because an empty namespace is only seen inside its own compilation.
namespace DotNetMagic.Controls { }
namespace DRAVEVIO.FI.ConfigurationWizard.Common { }
namespace DRAVEVIO.FI.ConfigurationWizard.Common.Editor.MainEditor.Presenter { }
namespace DRAVEVIO.FI.ConfigurationWizard.TargetFiles.SSD.HWImport { }
namespace DRAVEVIO.FI.Core.Language { }
namespace DRAVEVIO.FI.ObjectType.Common.Condition { }
namespace DRAVEVIO.FI.ObjectType.Common.Condition.BasicEPS { }
namespace DRAVEVIO.FI.ObjectType.Common.Condition.EnergizingInputs { }
namespace DRAVEVIO.FI.ObjectType.Common.Condition.SignalMatrix { }
namespace DRAVEVIO.FI.PropertyDefinitions { }
namespace DRAVEVIO.FI.Tiger.UpdateTool { }
namespace DRAVEVIO.PCM.LoadProfileFile { }
namespace DRAVEVIO.PCM.ObjectTypes.Shared { }
namespace DRAVEVIO.PCM.PCMInterfaces.Connectivity.SCL { }
namespace DRAVEVIO.PCM.PCMInterfaces.ConnectivityDataServer { }
namespace DRAVEVIO.PCM.PCMInterfaces.Data.CDSInterfaces { }
namespace DRAVEVIO.PCM.PCMInterfaces.Data.SCLDSInterfaces { }
namespace DRAVEVIO.PCM.PCMInterfaces.IEDTypeData { }
namespace DRAVEVIO.PCM.PCMInterfaces.MDBManagementInterfaces { }
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.DR { }
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.ExtendedCRW { }
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.GDEInterfaces { }
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.SMTInterfaces.RelationMatrix.Elements { }
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.UI { }
namespace DRAVEVIO.PCM.Tools.ICMInterfaces.ColorMatrix { }
namespace DRAVEVIO.PCM.Tools.ICMInterfaces.Elements { }
namespace DRAVEVIO.PCM.Tools.LCTInterfaces { }
namespace DRAVEVIO.PCM.Utility { }
