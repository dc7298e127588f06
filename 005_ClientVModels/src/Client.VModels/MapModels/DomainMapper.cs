/*
 * Extension methods converting Domain and DomainVModel both ways with the static AutoMapper API,
 * which needs both maps registered first.
 */
using AutoMapper;
using Client.MapModels;

public static class DomainMapper
{
    static DomainMapper()
    {
    }

    public static DomainVModel MapEntityToVModel(this Core.ClientService.Model.Domain src) => Mapper.Map<Core.ClientService.Model.Domain, DomainVModel>(src);
	
    public static Core.ClientService.Model.Domain MapVmodelToEntity(this DomainVModel src) => Mapper.Map<DomainVModel,Core.ClientService.Model.Domain>(src);
}
