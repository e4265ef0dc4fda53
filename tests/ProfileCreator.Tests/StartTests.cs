using System.Windows.Forms;
using Xunit;

namespace ProfileCreator.Tests
{
    public class StartTests : Sandbox
    {
        [Fact]
        public void EveryCaptionAndThePictureComeWithTheWizard()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Assert.Equal(ProfileUtility.GetMsg((uint)ARSString.PROFGEN_TITLE), form.Text);
                string[,] captions =
                {
                    { "btBack", "PROFGEN_BACK" }, { "btNext", "PROFGEN_NEXT" }, { "btCancel", "PROFGEN_CANCEL" },
                    { "lbDobrodosli", "PROFGEN_WELCOME" }, { "lbNaprijed", "PROFGEN_CLICKNEXT" },
                    { "lbAutocad", "PROFGEN_SELECTAUTODESKAPP" }, { "lbOdabirAplikacije", "PROFGEN_SELECTAPPTOALL" },
                    { "lbOdabirProfila", "PROFGEN_EXISTINGPROFILES" }, { "rbtPostojeci", "PROFGEN_EXISTINGPROFILE" },
                    { "rbtNovi", "PROFGEN_NEWPROFILE" }, { "gbProfil", "PROFGEN_PROFILES" },
                    { "lbZavrsi", "PROFGEN_CLICKFINISH" }, { "cbShortcut", "PROFGEN_CREATEDESKTOPSHORTCUT" },
                    { "lbShortcut", "PROFGEN_SHORTCUTNAME" }
                };
                for (int i = 0; i < captions.GetLength(0); i++)
                {
                    uint id = (uint)(ARSString)System.Enum.Parse(typeof(ARSString), captions[i, 1]);
                    Assert.NotEqual("", ProfileUtility.GetMsg(id));
                    Assert.Equal(ProfileUtility.GetMsg(id), Find<Control>(form, captions[i, 0]).Text);
                }
                Assert.Equal(ProfileUtility.GetMsg(3024), Find<Label>(form, "lbTitle").Text);
                Assert.NotNull(Find<PictureBox>(form, "pictureBox1").Image);
                Assert.NotNull(form.Icon);
            }
        }
    }
}
