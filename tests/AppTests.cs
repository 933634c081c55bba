/*
 * Runs the host's Main with a list of item headers to click and reads back what it printed, with
 * standard output sent to a string writer. One test checks the tree as first shown. Another checks
 * the check marks after a series of clicks. A third checks that an exception thrown in a Startup
 * handler ends up on standard error with the expected message. Console output and error are
 * swapped for the whole process and not restored.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TreeView_PreselectedItems.Tests
{
    public class AppTests
    {
        /// <summary>
        /// The returned text holds everything Main printed: the first tree, then for each click a
        /// "-- click" line (or "no such item") and the tree again.
        /// </summary>
        private static string Start(params string[] clicks)
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Host.Program.Main(clicks);
            return output.ToString();
        }

        [Fact]
        public void PageShowsTheTreeWithItem12CheckedAndLocked()
        {
            // With no clicks the output is just the first tree, eight lines each ending in a
            // newline.
            Assert.Equal("[-] Item 1\n    [ ] Item 1.1\n    [x] (disabled) Item 1.2\n    [ ] Item 1.3\n"
                + "[ ] Item 2\n    [ ] Item 2.1\n    [ ] Item 2.2\n    [ ] Item 2.3\n", Start());
        }

        // marks: the check marks of the page after the last click, from Item 1 down to Item 2.3.
        [Theory]
        [InlineData("- x     ", "Item 1")]
        [InlineData("- x     ", "Item 2.2", "Item 2.2")]
        [InlineData("- x xxxx", "Item 2")]
        [InlineData("-xxx    ", "Item 1.1", "Item 1.3", "Item 1")]
        public void ClicksKeepTheTriStateAroundTheLockedItem(string marks, params string[] clicks)
        {
            string[] lines = Start(clicks).Split('\n');
            // The output ends with a newline, so the last split element is empty and the eight
            // before it are the tree after the last click. Trimming each line and taking its
            // second character picks the mark inside the brackets, for example "[-] Item 1" gives
            // '-'.
            Assert.Equal(marks, string.Concat(lines[^9..^1].Select(line => line.Trim()[1])));
        }

        [Fact]
        public void ExceptionInAHandlerIsReportedToTheHostingPage()
        {
            StringWriter error = new StringWriter();
            Console.SetError(error);
            App app = new App();
            app.Startup += delegate { throw new InvalidOperationException("item \"1\""); };
            app.Start();
            // The message thrown here contains double quotes, and the expected text shows them as
            // single quotes.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application item '1'", error.ToString());
        }
    }
}
