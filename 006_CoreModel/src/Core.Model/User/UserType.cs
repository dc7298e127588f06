/*
 * User roles with gapped codes 0, 6, 9 and 10. User is the default.
 */
namespace Core.Model
{
    public enum UserType
    {
        User = 0,
        Manager = 6,
        Guest = 9,
        PersonalUser = 10
    }
}
