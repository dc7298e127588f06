/*
 * Extension methods converting TranslateDirection and TranslateDirectionVModel in both directions
 * through the static AutoMapper API; each call needs the matching map registered beforehand or
 * AutoMapper throws.
 */
using AutoMapper;
using Client.MapModels;

public static class TranslateDirectionMapper
{
    static TranslateDirectionMapper()
    {
    }

    public static TranslateDirectionVModel MapEntityToVModel(this Core.ClientService.Model.TranslateDirection src) => Mapper.Map<Core.ClientService.Model.TranslateDirection, TranslateDirectionVModel>(src);
	
    public static Core.ClientService.Model.TranslateDirection MapVmodelToEntity(this TranslateDirectionVModel src) => Mapper.Map<TranslateDirectionVModel,Core.ClientService.Model.TranslateDirection>(src);
}
