/*
 * Lists the accessories of one article, with prices for the given customer and a plain-text
 * description. Within one unit-of-work call the article is verified. Correcto reads the page of
 * accessories, while NoExiste, NoPermitido and Historico become exceptions whose messages carry
 * the article code. The rows are then turned into Accesorio records, and the description is
 * converted from Markdown to plain text through the injected IMarkdown service.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Articulos.ArticulosDameAccesorios;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos;

/// <summary>
/// Use case registered as the scoped implementation of IArticulosDameAccesorios; lists the
/// accessories of an article once the article passes verification.
/// </summary>
[CasoDeUso(typeof(IArticulosDameAccesorios), ServiceLifetime.Scoped)]
public class ArticulosDameAccesorios : IArticulosDameAccesorios
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDeArticulos repositorio;

    /// <summary>
    /// Converts the stored descriptions to plain text when the results are mapped.
    /// </summary>
    private readonly IMarkdown markdown;

    public ArticulosDameAccesorios(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeArticulos p_repositorio, IMarkdown p_markdown)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        markdown = p_markdown;
    }

    public IArticulosDameAccesorios.Accesorio[] Ejecuta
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
        IEnumerable<IRepositorioDeArticulos.Relacionado> resultados = unidadDeTrabajo.Ejecuta
        (
            () =>
            {
                switch (repositorio.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod))
                {
                    case IRepositorioDeArticulos.VerificacionArticulo.Correcto:
                        {
                            // A null customer code is passed as 0, so a call without a customer
                            // still reaches the repository with a number; for example, null gives
                            // 0 and 42 stays 42.
                            return repositorio.DameListaAccesorios(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod ?? 0, p_filtros, p_orden, p_pagina, p_elementos);
                        }

                    case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                        {
                            throw new NoExisteException(NoExiste.Sustituye(p_gaart_cod));
                        }

                    case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                        {
                            throw new NoPermitidoException(NoPermitido.Sustituye(p_gaart_cod));
                        }

                    // An article in the Historico state is treated as not permitted, with its own
                    // message, rather than as missing.
                    case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                        {
                            throw new NoPermitidoException(Historico.Sustituye(p_gaart_cod));
                        }

                    default:
                        {
                            throw new NotSupportedException();
                        }
                }
            }
        );

        // The collection expression spreads the mapped sequence into the returned array, one
        // Accesorio per row, in repository order.
        return
        [..
            resultados
                .Select(p_valores => new IArticulosDameAccesorios.Accesorio
                (
                    p_valores.Gaart_cod,
                    p_valores.Gaart_des,
                    p_valores.Gaartdes_des_md != null ? markdown.DameTextoPlano(p_valores.Gaartdes_des_md) : markdown.DameTextoPlano(p_valores.Gaartdes_des),
                    p_valores.Pr_precio,
                    p_valores.Descuento,
                    p_valores.CantidadDisponible,
                    p_valores.Disponibilidad,
                    p_valores.F_disponible,
                    p_valores.Imagen,
                    p_valores.Pr_neto
                ))
        ];
    }
}
