/*
 * Drives FormMain's context menu by raising its popup and clicking items found by their full text.
 * It checks that clicks reach AdvMenu without their number prefix, that paired labels switch after
 * each change, and that the serial window refuses every serial tried.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;
using Utility.AdvMenu;

namespace midetec.Tests
{
    [TestFixture]
    public class MenuTests : FormTest
    {
        void Popup()
        {
            // Raising OnPopup is what refreshes the item texts before the next lookup.
            Call(Get(main, "contextMenu1"), "OnPopup", EventArgs.Empty);
        }

        [Test]
        public void ClickIsDispatchedOnceWithoutItsPrefix()
        {
            Start();
            // Items are found with their numeric prefix, while the text AdvMenu receives has it
            // removed.
            Item("13more").PerformClick();
            Assert.AreEqual("more", ((AdvMenu)Get(main, "advMenu")).Text);
            Assert.IsTrue(main.bMore);
            // The menu is rebuilt after every click; the next click still toggles once.
            Popup();
            Item("12less").PerformClick();
            Assert.IsFalse(main.bMore);
        }

        [Test]
        public void LabelsAreCurrentWhenTheMenuOpens()
        {
            Start();
            Call(main, "OnDoubleClick", EventArgs.Empty);
            Assert.IsTrue(main.bMore);
            Assert.Greater(main.Region.GetBounds(main.CreateGraphics()).Height, 100);
            Popup();
            Item("12less").PerformClick();
            Popup();
            // Item throws where no item has the text.
            Item("13more");
            // The tray double click changes the window state, so after the next popup the menu
            // offers minimize.
            Call(main, "notifyIcon1_DoubleClick", this, EventArgs.Empty);
            Popup();
            Item("10maximize").PerformClick();
            Popup();
            Item("11minimize");
        }

        [Test]
        public void EverySerialIsRefused()
        {
            Start();
            Item("15enter serial").PerformClick();
            Assert.IsTrue(main.seri.Visible);
            Assert.IsFalse(main.seri.chkSerial(""));
            Assert.IsFalse(main.seri.chkSerial("ABCD-EFGH-1234"));
            ((TextBox)Get(main.seri, "tbSerial")).Text = "ABCD-EFGH-1234";
            ((Button)Get(main.seri, "butOk")).PerformClick();
            Assert.AreEqual("The serial was refused.", ((Label)Get(main.seri, "lInfo")).Text);
            Assert.AreEqual("", Setting("sn"));
        }
    }
}
