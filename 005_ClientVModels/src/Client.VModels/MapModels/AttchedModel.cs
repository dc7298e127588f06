/*
 * Pairs a plain name with an AttchedType value and raises no change notification.
 */
namespace Client.MapModels
{
    public class AttchedModel
    {
        public string Name { get; set; }
        public AttchedType AttchedType { get; set; }
    }
}
