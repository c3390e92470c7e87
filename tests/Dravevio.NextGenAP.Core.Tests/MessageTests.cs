/*
 * Sends drive messages through the shared Messager and checks that only handlers of the exact
 * message type get them. Also checks that constructor arguments land in the expected properties.
 */
using System.Collections.Generic;
using Dravevio.NextGenAP.Core.Messages.BlockConnections;
using Dravevio.NextGenAP.Core.Messages.ProgramFile;
using Dravevio.Tools.Common.Messaging;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class MessageTests
    {
        [Fact]
        public void PublishedDriveMessageReachesOnlyTheSubscribersOfItsType()
        {
            var read = new List<ProgramFileReadingRequestMessage>();
            var written = new List<ProgramFileWrittenMessage>();
            // Messager.Instance is shared by all tests and keeps its subscriptions. Each test
            // therefore collects into its own fresh lists.
            Messager.Instance.Subscribe<ProgramFileReadingRequestMessage>(read.Add);
            Messager.Instance.Subscribe<ProgramFileWrittenMessage>(written.Add);

            // The positional order is channel, drive node, drive id and AP file id, as the
            // assertions below read them back.
            Messager.Instance.Publish(new ProgramFileReadingRequestMessage(2, 5, "drive-7", "ap-1"));

            var message = Assert.Single(read);
            Assert.Equal(2, message.Channel);
            Assert.Equal(5, message.DriveNode);
            Assert.Equal("drive-7", message.DriveId);
            Assert.Equal("ap-1", message.ApFileId);
            // The handler for the other type was never called.
            Assert.Empty(written);
        }

        [Fact]
        public void BlockIoValueResultCarriesItsRequestsPinTypeAndBlockIds()
        {
            var pins = new Dictionary<uint, List<double?>> { [3] = new List<double?> { 1.5, null } };

            // The third argument becomes PinType and the fourth becomes BlockIds.
            var result = new BlockIoValueResultMessage(1, 4, 2, new uint[] { 3, 9 }, pins);

            Assert.Equal(2u, result.PinType);
            Assert.Equal(new uint[] { 3, 9 }, result.BlockIds);
            // The dictionary is kept by reference, not copied.
            Assert.Same(pins, result.Pins);
        }
    }
}
