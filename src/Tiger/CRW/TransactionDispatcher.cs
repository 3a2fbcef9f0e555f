namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CRW
{
    /// <summary>
    /// Handles the tool connection to the device within one Online Configuration session.
    /// </summary>
    public class TransactionDispatcher : DRAVEVIO.PCM.PCMInterfaces.Tools.CRW.ITransactionDispatcher
    {
    }
}
