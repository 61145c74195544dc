/*
 * Extension methods that map a use-case TipoEstadoOfertaVenta to its response model, so the
 * controller can write p.ModeloDeRespuesta() in a Select. AModeloDeRespuesta and ModeloDeRespuesta
 * make the same call; both defer to the static mapping on the response class.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoOfertaVenta;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta;

//*****************************************
//     Módulo/Controlador/Tipos estado oferta venta
//*****************************************
public static class Extensiones
{
    public static TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta AModeloDeRespuesta(this ITiposEstadoOfertaVentaDameLista.TipoEstadoOfertaVenta p_valor)
        => TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta.AModeloDeRespuesta(p_valor);
    public static TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta ModeloDeRespuesta(this ITiposEstadoOfertaVentaDameLista.TipoEstadoOfertaVenta p_valor)
        => TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta.AModeloDeRespuesta(p_valor);
}
