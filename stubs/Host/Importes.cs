// Stand-in of the data layer's amounts: what a line, a discount, a surcharge or a tax comes to,
// to the cent, for every kind of document.
namespace Dalrazo.Api.Host;

public static class Importes
{
    /// <summary>Units by price, less the line's discount rate.</summary>
    public static decimal DeLinea(decimal p_unidades, decimal p_precio, decimal? p_pj_dto) =>
        Math.Round(p_unidades * p_precio * (1 - (p_pj_dto ?? 0) / 100), 2, MidpointRounding.AwayFromZero);

    /// <summary>The rate of the base.</summary>
    public static decimal Porcentaje(decimal p_base, decimal p_pj) => Math.Round(p_base * p_pj / 100, 2, MidpointRounding.AwayFromZero);
}
