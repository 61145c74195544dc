/*
 * Returns articles for document searches as an array of code, description and image. Inside a unit
 * of work it checks the company, then asks the repository for indexable articles using the
 * requested image format, filters, order and paging. Descriptions become plain text, taken from
 * the Markdown field when it is present.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;

using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeArticulos;
using static Dalrazo.Utilidades.Enumeradores;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos;

[CasoDeUso(typeof(IArticulosDocumentosBusquedas), ServiceLifetime.Scoped)]
public class ArticulosDocumentosBusquedas : IArticulosDocumentosBusquedas
{
    private readonly IRepositorioDeArticulos repositorio;
    private readonly IVerificaciones verificaciones;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;
    private readonly IMarkdown markdown;

    public ArticulosDocumentosBusquedas(IRepositorioDeArticulos p_repositorio, IUnidadDeTrabajo p_unidadDeTrabajo, UsuarioDePeticion p_usuario, IVerificaciones p_verificaciones, IMarkdown p_markdown)
    {
        repositorio = p_repositorio;
        unidadDeTrabajo = p_unidadDeTrabajo;
        usuario = p_usuario;
        verificaciones = p_verificaciones;
        markdown = p_markdown;
    }
    /// <summary>
    /// Paging parameters are accepted, but the result is a plain array without any page-navigation
    /// values.
    /// </summary>
    public IArticulosDocumentosBusquedas.Articulo[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, IArticulosDocumentosBusquedas.FormatoImagen p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
    {
        IEnumerable<IRepositorioDeArticulos.ArticuloIndexa> resultado = unidadDeTrabajo.Ejecuta(() =>
        {
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

            // The image format passes through ValorEnum before it reaches the repository. The null
            // third argument is sent as it stands.
            return repositorio.DameListaArticuloIndexa
            (
                p_empgrupo_cod,
                p_emp_cod,
                null,
                ValorEnum(p_formatoImagen),
                p_filtros,
                p_orden,
                p_pagina,
                p_elementos
            );
        });

        // The spread enumerates the result immediately, after the unit of work has returned. A
        // non-null Markdown description takes precedence over the plain field.
        return [.. resultado.Select(p => new IArticulosDocumentosBusquedas.Articulo(p.Gaart_cod, p.Gaart_des, p.Gaartdes_des_md != null ? markdown.DameTextoPlano(p.Gaartdes_des_md) : markdown.DameTextoPlano(p.Gaartdes_des), p.Imagen))];
    }
}
