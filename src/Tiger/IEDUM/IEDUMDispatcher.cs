namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IEDUM
{
    /// <summary>
    /// Handles the update tool connection to the device within an Update session.
    /// </summary>
    public class IEDUMDispatcher : DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.IIEDUMDispatcher
    {
    }
}
