/*
 * Fixed display strings; being const, each value is compiled into every use.
 */
namespace ELVOVIO
{
    static class CommonStrings
    {
        public const string UNIT_NAME = "AC-PRO-II";
        public const string APP_NAME = "InfoPro-AC";
        public const string MANUFACTURER = "TalteTix";
    };
}
