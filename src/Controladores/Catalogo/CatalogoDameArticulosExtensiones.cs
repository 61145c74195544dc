/*
 * Adapts the flat article listing use case to the controller's own image format enum. Ejecuta
 * takes CatalogoDameArticulosFormatoImagen, converts it with AModeloDeCasoDeUso, and forwards the
 * other arguments unchanged and in the same order to the use case's own Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public static class CatalogoDameArticulosExtensiones
{
    /// <summary>
    /// The controller reaches this overload because its last parameter is the controller enum
    /// rather than the use-case one.
    /// </summary>
    public static ICatalogoDameArticulos.Articulo[] Ejecuta(
        this ICatalogoDameArticulos p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        CatalogoDameArticulosFormatoImagen p_formatoImagen)
    {
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos, p_formatoImagen.AModeloDeCasoDeUso());
    }

    /// <summary>
    /// L maps to Lista and F maps to Ficha. Any other value, such as an integer cast to the enum
    /// outside those two members, throws ParametrosIncorrectosException instead of picking a
    /// format.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen AModeloDeCasoDeUso(this CatalogoDameArticulosFormatoImagen p_valor)
    {
        switch (p_valor)
        {
            case CatalogoDameArticulosFormatoImagen.L:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen.Lista; ;
            case CatalogoDameArticulosFormatoImagen.F:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulos.FormatoImagen.Ficha;
            default:
                throw new ParametrosIncorrectosException();
        }
    }
}
