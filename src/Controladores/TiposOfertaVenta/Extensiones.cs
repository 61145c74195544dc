/*
 * Extension methods that turn a use-case TipoOfertaVenta into its response model.
 * AModeloDeRespuesta and ModeloDeRespuesta are interchangeable. Each forwards to
 * TiposOfertaVentaDameListaOkTipoOfertaVenta.AModeloDeRespuesta, which returns null only for a
 * null receiver.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposOfertaVenta;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposOfertaVenta;

//*****************************************
//     Módulo/Controlador/Tipos oferta venta
//*****************************************
public static class Extensiones
{
    public static TiposOfertaVentaDameListaOkTipoOfertaVenta AModeloDeRespuesta(this ITiposOfertaVentaDameLista.TipoOfertaVenta p_valor)
        => TiposOfertaVentaDameListaOkTipoOfertaVenta.AModeloDeRespuesta(p_valor);
    public static TiposOfertaVentaDameListaOkTipoOfertaVenta ModeloDeRespuesta(this ITiposOfertaVentaDameLista.TipoOfertaVenta p_valor)
        => TiposOfertaVentaDameListaOkTipoOfertaVenta.AModeloDeRespuesta(p_valor);
}
