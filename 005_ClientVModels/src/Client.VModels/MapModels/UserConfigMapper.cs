/*
 * Converts the login UserConfig entity to UserConfigVModel and back with static AutoMapper, which
 * matches members by name.
 */
using AutoMapper;
using Client.MapModels;

public static class UserConfigMapper
{
    public static UserConfigVModel MapEntityToVModel(this Client.EntityModels.Login.UserConfig src) => Mapper.Map<Client.EntityModels.Login.UserConfig, UserConfigVModel>(src);

    public static Client.EntityModels.Login.UserConfig MapVmodelToEntity(this UserConfigVModel src) => Mapper.Map<UserConfigVModel, Client.EntityModels.Login.UserConfig>(src);
}
