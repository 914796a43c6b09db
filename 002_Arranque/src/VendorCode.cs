/*
 * Exposes one fixed vendor code string through a read-only static property.
 */
namespace Arranque
{
    public class VendorCode
    {
        private const string vendorCodeString = "YOUR_VENDOR_CODE";

        public static string Code
        {
            get
            {
                // Every caller gets the same compile-time constant.
                return vendorCodeString;
            }
        }
    }
}
