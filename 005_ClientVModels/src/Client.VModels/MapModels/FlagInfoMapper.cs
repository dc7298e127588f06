/*
 * Maps the login FlagInfo entity to FlagInfoVModel and back through static AutoMapper. Each call
 * builds a new destination object.
 */
using AutoMapper;
using Client.MapModels;

public static class FlagInfoMapper
{
    public static FlagInfoVModel MapEntityToVModel(this Client.EntityModels.Login.FlagInfo src) => Mapper.Map<Client.EntityModels.Login.FlagInfo, FlagInfoVModel>(src);

    public static Client.EntityModels.Login.FlagInfo MapVmodelToEntity(this FlagInfoVModel src) => Mapper.Map<FlagInfoVModel, Client.EntityModels.Login.FlagInfo>(src);
}
