// Stand-in for the paid Aspose.Email library's PST types, which NuGet here refuses: MigrateToGmail
// declares fields of them and uses none, so they are empty.
namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage
    {
    }

    public class FolderInfo
    {
    }
}
