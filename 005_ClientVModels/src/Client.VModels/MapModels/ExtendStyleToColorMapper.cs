/*
 * Global-namespace extensions that convert StyleToColor to StyleToColorVModel and back. Static
 * AutoMapper must have both maps configured first.
 */
using AutoMapper;
using Client.MapModels;

public static class ExtendStyleToColorMapper
{
    public static StyleToColorVModel MapEntityToVModel(this StyleToColor src) => Mapper.Map<StyleToColor, StyleToColorVModel>(src);

    public static StyleToColor MapVmodelToEntity(this StyleToColorVModel src) => Mapper.Map<StyleToColorVModel, StyleToColor>(src);
}
