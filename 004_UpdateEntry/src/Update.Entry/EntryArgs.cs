/*
 * Declares three empty argument classes, one for each update product type name.
 */
namespace Update.Entry
{
    public class TELBEZOUpdateArgs
    {
    }

    public class DrariniaConverterUpdateArgs
    {

    }

    public class SyteZaUpdateArgs
    {
    }
}
