/*
 * Checks that every GetTransactionDispatcher call on the same IED returns a separate
 * TransactionDispatcher, and that the two IEDUM getters return the Tiger IEDUM types.
 */
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.CRW;
using DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IEDUM;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools.CRW;
using Xunit;

namespace Tests
{
    public class DispatcherTests
    {
        [Fact]
        public void EachOnlineConfigurationGetsANewDispatcher()
        {
            // The using block disposes the project even when an assertion fails.
            using (Project project = new Project())
            {
                IPCMNavigatorStructureObject ied = project.Add(project.Root, DataStructureObjectType.DeviceNso, project.Tiger);

                ITransactionDispatcher first = project.Tiger.GetTransactionDispatcher(ied);
                ITransactionDispatcher second = project.Tiger.GetTransactionDispatcher(ied);

                Assert.IsType<TransactionDispatcher>(first);
                Assert.IsType<TransactionDispatcher>(second);
                // NotSame compares references, so two equal-looking dispatchers that are one
                // object would fail here.
                Assert.NotSame(first, second);
                Assert.IsType<IEDUMDispatcher>(project.Tiger.GetIEDUMDispatcher());
                Assert.IsType<IEDUMTypeDataBroker>(project.Tiger.GetIEDUMTypeDataBroker());
            }
        }
    }
}
