/*
 * Maps the login UserConfiguration entity to UserConfigurationVModel and back with static
 * AutoMapper. The maps for both directions must be configured before either call, or AutoMapper
 * throws.
 */
using AutoMapper;
using Client.MapModels;

public static class UserConfigurationMapper
{
    public static UserConfigurationVModel MapEntityToVModel(this Client.EntityModels.Login.UserConfiguration src) => Mapper.Map<Client.EntityModels.Login.UserConfiguration, UserConfigurationVModel>(src);

    public static Client.EntityModels.Login.UserConfiguration MapVmodelToEntity(this UserConfigurationVModel src) => Mapper.Map<UserConfigurationVModel, Client.EntityModels.Login.UserConfiguration>(src);
}
