/*
 * Extension methods that let a use-case Condicion, Contacto, Direccion or Rsocial be turned into
 * its response model with value.ModeloDeRespuesta(), as inside a LINQ Select. Each one hands its
 * receiver to the static AModeloDeRespuesta of the matching response class, so a mapping is
 * changed there, not here.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.Rsociales;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Rsociales;

//*****************************************
//     Módulo/Controlador/Rsociales
//*****************************************
public static class Extensiones
{
    /// <summary>
    /// The static method returns null only for a null input, and C# lets an extension method be
    /// called on a null reference, so a null receiver yields null here too.
    /// </summary>
    public static CondicionesRsocialDameListaOkCondicion AModeloDeRespuesta(this ICondicionesRsocialDameLista.Condicion p_valor)
        => CondicionesRsocialDameListaOkCondicion.AModeloDeRespuesta(p_valor);
    /// <summary>
    /// Identical to AModeloDeRespuesta above; for all four types both names map the same way.
    /// </summary>
    public static CondicionesRsocialDameListaOkCondicion ModeloDeRespuesta(this ICondicionesRsocialDameLista.Condicion p_valor)
        => CondicionesRsocialDameListaOkCondicion.AModeloDeRespuesta(p_valor);
    public static ContactosRsocialDameListaOkContacto AModeloDeRespuesta(this IContactosRsocialDameLista.Contacto p_valor)
        => ContactosRsocialDameListaOkContacto.AModeloDeRespuesta(p_valor);
    public static ContactosRsocialDameListaOkContacto ModeloDeRespuesta(this IContactosRsocialDameLista.Contacto p_valor)
        => ContactosRsocialDameListaOkContacto.AModeloDeRespuesta(p_valor);
    public static DireccionesRsocialDameListaOkDireccion AModeloDeRespuesta(this IDireccionesRsocialDameLista.Direccion p_valor)
        => DireccionesRsocialDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    public static DireccionesRsocialDameListaOkDireccion ModeloDeRespuesta(this IDireccionesRsocialDameLista.Direccion p_valor)
        => DireccionesRsocialDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    public static RsocialesDameListaOkRsocial AModeloDeRespuesta(this IRsocialesDameLista.Rsocial p_valor)
        => RsocialesDameListaOkRsocial.AModeloDeRespuesta(p_valor);
    public static RsocialesDameListaOkRsocial ModeloDeRespuesta(this IRsocialesDameLista.Rsocial p_valor)
        => RsocialesDameListaOkRsocial.AModeloDeRespuesta(p_valor);
}
