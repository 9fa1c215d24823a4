/*
 * A named, dated image held as raw bytes; Date is kept as a string, not a DateTime.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Models
{
    public class ImageItem
    {
        public string Name { get; set; }
        public string Date { get; set; }
        public byte[] Image { get; set; }
    }
}
