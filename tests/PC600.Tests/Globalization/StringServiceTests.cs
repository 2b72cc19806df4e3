/*
 * Checks the string service on its own. A key lookup returns the English text, a culture change
 * reaches CultureChanged subscribers and is read back through the registered service, and
 * FormatEmployeeOut shortens a long name to fit a given width.
 */
using System;
using OpenNETCF.IoC;
using PC600.Globalization;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.Services;
using Xunit;

namespace PC600.Tests.Globalization
{
    public class StringServiceTests
    {
        public class CultureListener
        {
            public int Calls;

            /// <summary>
            /// ThreadOption.Caller runs the handler on the publishing thread, so Calls is already
            /// counted when SetCurrentCulture returns.
            /// </summary>
            [EventSubscription(EventNames.CultureChanged, ThreadOption.Caller)]
            public void OnCultureChanged(object sender, EventArgs e) { Calls++; }
        }

        [Fact]
        public void GetsEnglishStringAndPublishesCultureChange()
        {
            IStringService strings = RootWorkItem.Services.AddNew<StringService, IStringService>();
            Assert.Equal("Accept new badge for {0}", strings.GetString("AcceptNewBadgeFor"));

            // created after the publisher, still wired to it
            var listener = RootWorkItem.Items.AddNew<CultureListener>();
            strings.SetCurrentCulture("fr-CA");

            Assert.Equal(1, listener.Calls);
            Assert.Equal("fr-CA", RootWorkItem.Services.Get<IStringService>().GetCurrentCulture().Name);
        }

        // a name too long for the header is cut to "Last.., F.", or to "Last.." with no first name
        [Fact]
        public void LongNameIsCutWithOrWithoutAFirstName()
        {
            var strings = new StringService();
            // The result is exactly 10 characters, the width passed.
            Assert.Equal("Abcd.., F.", strings.FormatEmployeeOut("Flo", '\0', "Abcdefghij", 10));
            // A 30-letter last name at width 27 keeps 25 letters, so 25 plus ".." fills 27.
            Assert.Equal(new string('A', 25) + "..", strings.FormatEmployeeOut("", '\0', new string('A', 30), 27));
        }
    }
}
