// Stand-in for Firebase.Unity.Editor (the Editor-only database URL setting). The URL is only
// remembered: the stand-in's database is a local file.
namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string databaseUrl)
        {
            app.DatabaseUrl = databaseUrl;
        }
    }
}
