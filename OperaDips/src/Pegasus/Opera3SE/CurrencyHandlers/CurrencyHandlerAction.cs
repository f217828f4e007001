/*
 * Action codes that select what each CurrencyHandler entry point computes, or whether it throws.
 */
namespace Pegasus.Opera3SE.CurrencyHandlers
{
    public enum CurrencyHandlerAction
    {
        CE,
        CP,
        EX,
        FF,
        FH,
        GCT,
        GD,
        GH,
        GM,
        GN,
        GR,
        GRD,
        GTD,
        HF,
        RP,
        TR,
        TV
    }
}
