/*
 * Extension methods that map a use-case TipoContacto to its response model by delegating to
 * TiposContactoDameListaOkTipoContacto.AModeloDeRespuesta. The two names produce the same result,
 * and the controller uses ModeloDeRespuesta inside a Select.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposContacto;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposContacto;

//*****************************************
//     Módulo/Controlador/Tipos de contacto
//*****************************************
public static class Extensiones
{
    public static TiposContactoDameListaOkTipoContacto AModeloDeRespuesta(this ITiposContactoDameLista.TipoContacto p_valor)
        => TiposContactoDameListaOkTipoContacto.AModeloDeRespuesta(p_valor);
    public static TiposContactoDameListaOkTipoContacto ModeloDeRespuesta(this ITiposContactoDameLista.TipoContacto p_valor)
        => TiposContactoDameListaOkTipoContacto.AModeloDeRespuesta(p_valor);
}
