/*
 * Returns a page of articles related to a given article. Inside a unit of work it verifies the
 * base article and, only if that succeeds, loads the related rows for an optional client with
 * filters, order and paging. Each row becomes a ResultadosRelacionado whose description is turned
 * into plain text through IMarkdown. The page-navigation values from the listing are passed on
 * unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Articulos.ArticulosDameRelacionados;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos;

/// <summary>
/// Registered as the scoped implementation of IArticulosDameRelacionados.
/// </summary>
[CasoDeUso(typeof(IArticulosDameRelacionados), ServiceLifetime.Scoped)]
public class ArticulosDameRelacionados : IArticulosDameRelacionados
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDeArticulos repositorio;

    private readonly IMarkdown markdown;

    public ArticulosDameRelacionados(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeArticulos p_repositorio, IMarkdown p_markdown)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        markdown = p_markdown;
    }

    /// <summary>
    /// p_ggclipr_cod is optional, while p_gaart_cod names the article whose related items are
    /// listed and is always verified first.
    /// </summary>
    public IArticulosDameRelacionados.Resultados Ejecuta
    (
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_gaart_cod,
        int? p_ggclipr_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos
    )
    {
        ListadoPaginado<IRepositorioDeArticulos.Relacionado> resultados = unidadDeTrabajo.Ejecuta
        (
            () =>
            {
                // Of the four known outcomes, only Correcto reads data. NoPermitido and Historico
                // both raise NoPermitidoException, but with different messages.
                switch (repositorio.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod))
                {
                    case IRepositorioDeArticulos.VerificacionArticulo.Correcto:
                        {
                            // A missing client code is sent as 0, so the repository never receives
                            // null here. For example, a request with no p_ggclipr_cod queries with
                            // client 0.
                            return repositorio.DameListaRelacionados(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod ?? 0, p_filtros, p_orden, p_pagina, p_elementos);
                        }

                    case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                        {
                            throw new NoExisteException(NoExiste.Sustituye(p_gaart_cod));
                        }

                    case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                        {
                            throw new NoPermitidoException(NoPermitido.Sustituye(p_gaart_cod));
                        }

                    case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                        {
                            // Historico is reported with the same exception type as a permission
                            // failure; only the message from the Historico resource tells them
                            // apart.
                            throw new NoPermitidoException(Historico.Sustituye(p_gaart_cod));
                        }

                    default:
                        {
                            throw new NotSupportedException();
                        }
                }
            }
        );

        // Both description branches pass through DameTextoPlano, so the result always holds plain
        // text whichever source field was used.
        return new IArticulosDameRelacionados.Resultados
        (
            [.. 
                resultados.Elementos
                    .Select(p_valores => new IArticulosDameRelacionados.Resultados.ResultadosRelacionado
                    (
                        p_valores.Gaart_cod,
                        p_valores.Gaart_des,
                        p_valores.Gaartdes_des_md != null ? markdown.DameTextoPlano(p_valores.Gaartdes_des_md) : markdown.DameTextoPlano(p_valores.Gaartdes_des), //Si hay campo Markdown, mostramos ese; si no, mostramos el normal
                        p_valores.Pr_precio,
                        p_valores.Descuento,
                        p_valores.CantidadDisponible,
                        p_valores.Disponibilidad,
                        p_valores.F_disponible,
                        p_valores.Imagen,
                        p_valores.Pr_neto
                    ))
            ],
            resultados.PaginaPrimera,
            resultados.PaginaAnterior,
            resultados.PaginaSiguiente,
            resultados.PaginaUltima
        );
    }
}
