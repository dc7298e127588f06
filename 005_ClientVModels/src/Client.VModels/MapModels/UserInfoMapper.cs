/*
 * Maps the login UserInfo entity to UserInfoVModel and back through static AutoMapper. Each call
 * returns a new object.
 */
using AutoMapper;
using Client.MapModels;

public static class UserInfoMapper
{
    public static UserInfoVModel MapEntityToVModel(this Client.EntityModels.Login.UserInfo src) => Mapper.Map<Client.EntityModels.Login.UserInfo, UserInfoVModel>(src);

    public static Client.EntityModels.Login.UserInfo MapVmodelToEntity(this UserInfoVModel src) => Mapper.Map<UserInfoVModel, Client.EntityModels.Login.UserInfo>(src);
}
