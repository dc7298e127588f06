/*
 * Extension methods converting MemoryLib and MemoryLibVModel both ways via the static AutoMapper
 * API, which needs both maps registered before calls.
 */
using AutoMapper;
using Client.MapModels;

public static class MemoryLibMapper
{
    static MemoryLibMapper()
    {
    }

    public static MemoryLibVModel MapEntityToVModel(this Core.ClientService.Model.MemoryLib src) => Mapper.Map<Core.ClientService.Model.MemoryLib, MemoryLibVModel>(src);
	
    public static Core.ClientService.Model.MemoryLib MapVmodelToEntity(this MemoryLibVModel src) => Mapper.Map<MemoryLibVModel,Core.ClientService.Model.MemoryLib>(src);
}
