/*
 * Checks the three outcomes of FileHelper.IsValidFileName: a valid name with an empty error, a
 * whitespace-only name with the empty-name message, and a name containing a slash.
 */
using Telerik.TestStudio.BaseUI.Base;
using Xunit;

namespace Telerik.TestStudio.BaseUI.Tests
{
    public class FileHelperTests
    {
        [Fact]
        public void IsValidFileName_AcceptsAGoodNameAndRejectsEmptyAndInvalidOnes()
        {
            string error;
            Assert.True(FileHelper.IsValidFileName("MyProject", out error));
            Assert.Equal(string.Empty, error);

            Assert.False(FileHelper.IsValidFileName("  ", out error));
            Assert.Equal("Name cannot be empty!", error);

            Assert.False(FileHelper.IsValidFileName("My/Project", out error));
            // Only the beginning is fixed: the message starts with the rejected name.
            Assert.StartsWith("My/Project is not valid file name.", error);
        }
    }
}
