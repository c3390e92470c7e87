/*
 * Checks that an OperationResult succeeds only while its error list is empty, and that ErrorsText
 * contains every error.
 */
using Dravevio.NextGenAP.Core.Factories;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    public class OperationResultTests
    {
        [Fact]
        public void SucceedsOnlyWithoutErrorsAndListsEveryError()
        {
            Assert.True(OperationResult.SuccessOperationResult.Success);

            // The constructor's message is the first error. Errors can still grow afterwards, and
            // Success and ErrorsText reflect the later addition.
            var result = new OperationResult("drive not found");
            result.Errors.Add("file locked");

            Assert.False(result.Success);
            Assert.Contains("drive not found", result.ErrorsText);
            Assert.Contains("file locked", result.ErrorsText);
        }
    }
}
