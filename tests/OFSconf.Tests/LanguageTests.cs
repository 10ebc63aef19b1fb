/*
 * Checks switching the interface language while the program runs. The test writes a French string
 * table holding two keys and an empty bitmap table into the program's Resources folder. It then
 * switches to "fr" through MainForm's Culture_Change handler. It expects those two texts
 * relabelled, other texts kept in English and the configuration marked changed. The finally block
 * switches back to "en" before it deletes both files.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Xunit;
using Zallanex.OFS.OFSC.Core;
using Zallanex.OFS.OFSC.GUI;

namespace OFSconf.Tests
{
    [Collection("Program")]
    public class LanguageTests
    {
        [Fact]
        public void ChoosingALanguageRelabelsMenusAndTreeFromItsTableAndFallsBackForTheRest()
        {
            // A user's tables for a second language: two of the strings, no image of its own.
            string folder = Utils.GetCurrentFolder() + "Resources" + Path.DirectorySeparatorChar;
            // The file name carries the culture, StringResources.fr.resources, next to the
            // program's own tables in the Resources folder.
            using (ResourceWriter writer = new ResourceWriter(folder + "StringResources.fr.resources"))
            {
                writer.AddResource("MainMenu.File", "File (fr)");
                writer.AddResource("MainForm.treeViewOptions.Devices", "Devices (fr)");
            }
            // Closing a writer with nothing added leaves a French bitmap table that exists but
            // holds no images.
            new ResourceWriter(folder + "BitmapResources.fr.resources").Close();
            MainForm form = Program.OpenMainForm();
            TreeView tree = Program.Field<TreeView>(form, "treeViewOptions");
            try
            {
                CommandBarButton french = new CommandBarButton(null, "Français", null);
                french.Tag = "fr";
                // The handler takes the culture name from the sender's Tag, so a bare
                // CommandBarButton tagged "fr" stands for the menu choice.
                Program.Call(form, "Culture_Change", french, EventArgs.Empty);

                Assert.Equal("fr", Program.Config.CurrentLanguage);
                Assert.Equal("File (fr)", ((CommandBarItem)Program.Menus.GetMenu("File")).Text);
                Assert.Equal("Devices (fr)", tree.Nodes[0].Text);
                // "MainMenu.Edit" is not in the French table, so the Edit menu keeps its English
                // "&Edit".
                Assert.Equal("&Edit", ((CommandBarItem)Program.Menus.GetMenu("Edit")).Text);
                Assert.True(Program.Config.ConfigChanged);
            }
            finally
            {
                CommandBarButton english = new CommandBarButton(null, "English", null);
                english.Tag = "en";
                // Switching back first returns the shared menus and settings to English for the
                // other tests before the tables are removed.
                Program.Call(form, "Culture_Change", english, EventArgs.Empty);
                File.Delete(folder + "StringResources.fr.resources");
                File.Delete(folder + "BitmapResources.fr.resources");
                Program.CloseMainForm(form);
            }
        }
    }
}
