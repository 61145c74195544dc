/*
 * Adapts the per-list article use case to the controller's image format enum. Ejecuta converts the
 * format with CatalogoDameArticulosNivelFormatoImagenExtensiones and passes the remaining
 * arguments, in the same order, to the use case's own Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

public static class CatalogoDameArticulosNivelExtensiones
{
    public static ICatalogoDameArticulosNivel.Articulo[] Ejecuta(
        this ICatalogoDameArticulosNivel p_casoDeUso,
        string p_empgrupo_cod,
        string p_lista_gaclasif_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Dalrazo.Filtros.Condicion p_filtrosCatalogo,
        Dalrazo.Filtros.Condicion p_filtros,
        Dalrazo.Filtros.Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        CatalogoDameArticulosNivelFormatoImagen p_formatoImagen)
    {
        // The argument is non-nullable, so the non-nullable AModeloDeCasoDeUso overload is chosen,
        // and an unknown format throws instead of becoming null.
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_lista_gaclasif_cod, p_emp_cod, p_ggclipr_cod, p_filtrosCatalogo, p_filtros, p_orden, p_pagina, p_elementos, CatalogoDameArticulosNivelFormatoImagenExtensiones.AModeloDeCasoDeUso(p_formatoImagen));
    }
}
