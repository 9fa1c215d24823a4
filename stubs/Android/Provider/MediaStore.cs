// Stands in for Android.Provider.MediaStore of Mono.Android: the column names and the images
// table's uri (its rows are kept by the content resolver, see ContentResolver).
namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public class MediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string DateModified = "date_modified";
            public const string RelativePath = "relative_path";
        }

        public sealed class Images
        {
            public sealed class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
            }
        }
    }
}
