/*
 * Lets controllers convert catalogue use-case results with extension syntax, such as
 * articulo.AModeloDeRespuesta(). Each call is forwarded to the static mapper on the matching
 * response class. Every input type has two names with identical behaviour, AModeloDeRespuesta and
 * ModeloDeRespuesta.
 */
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public static class Extensiones
{
    /// <summary>
    /// The call is qualified by the response class name, so it resolves to that class's own static
    /// mapper and not back to this extension of the same name.
    /// </summary>
    public static CatalogoDameArticulosNivelOkArticulo AModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.Articulo p_valor)
    {
        return (CatalogoDameArticulosNivelOkArticulo.AModeloDeRespuesta (p_valor));
    }

    /// <summary>
    /// Same forwarding as the method above, under a second name.
    /// </summary>
    public static CatalogoDameArticulosNivelOkArticulo ModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.Articulo p_valor)
    {
        return (CatalogoDameArticulosNivelOkArticulo.AModeloDeRespuesta (p_valor));
    }

    /// <summary>
    /// Extension syntax still accepts a null receiver, which is passed on to the mapper, so the
    /// result is then null.
    /// </summary>
    public static CatalogoDameArticulosOkArticulo AModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.Articulo p_valor)
    {
        return (CatalogoDameArticulosOkArticulo.AModeloDeRespuesta (p_valor));
    }

    public static CatalogoDameArticulosOkArticulo ModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.Articulo p_valor)
    {
        return (CatalogoDameArticulosOkArticulo.AModeloDeRespuesta (p_valor));
    }    

    /// <summary>
    /// Classification levels follow the same forwarding, to
    /// CatalogoDameClasificacionesNivelOkClasificacion.
    /// </summary>
    public static CatalogoDameClasificacionesNivelOkClasificacion AModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameClasificacionesNivel.Clasificacion p_valor)
    {
        return (CatalogoDameClasificacionesNivelOkClasificacion.AModeloDeRespuesta (p_valor));
    }

    public static CatalogoDameClasificacionesNivelOkClasificacion ModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameClasificacionesNivel.Clasificacion p_valor)
    {
        return (CatalogoDameClasificacionesNivelOkClasificacion.AModeloDeRespuesta (p_valor));
    }

    public static CatalogoDameClasificacionesOkClasificacion AModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameClasificaciones.Clasificacion p_valor)
    {
        return (CatalogoDameClasificacionesOkClasificacion.AModeloDeRespuesta (p_valor));
    }

    public static CatalogoDameClasificacionesOkClasificacion ModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameClasificaciones.Clasificacion p_valor)
    {
        return (CatalogoDameClasificacionesOkClasificacion.AModeloDeRespuesta (p_valor));
    }    

    /// <summary>
    /// Filter values follow the same pattern, forwarding to
    /// ValoresFiltroCatalogoDameListaOkValorDeFiltro.
    /// </summary>
    public static ValoresFiltroCatalogoDameListaOkValorDeFiltro AModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.ValorDeFiltro p_valor)
    {
        return (ValoresFiltroCatalogoDameListaOkValorDeFiltro.AModeloDeRespuesta (p_valor));
    }

    public static ValoresFiltroCatalogoDameListaOkValorDeFiltro ModeloDeRespuesta (this Abstracciones.B2B.CasosDeUso.Catalogo.IValoresFiltroCatalogoDameLista.ValorDeFiltro p_valor)
    {
        return (ValoresFiltroCatalogoDameListaOkValorDeFiltro.AModeloDeRespuesta (p_valor));
    }
}
