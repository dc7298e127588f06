/*
 * Declares an empty ModelBase subclass used as the DrariniaConverter download window content.
 */
using Update.Entry.Base;

namespace Update.Entry.Models
{
    public class DrariniaConverterModel : ModelBase
    {
    }
}
