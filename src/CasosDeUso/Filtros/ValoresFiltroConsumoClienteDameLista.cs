/*
 * Returns the selectable values for one client-consumption filter field. Articulo is served from
 * the article repository as a quick-search list of up to 40 rows, ordered by description. Every
 * field whose enum value is below Articulo goes to the generic consumption filter repository in
 * pages of 5, and anything else is rejected. Work is wrapped in unidadDeTrabajo.Ejecuta.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Filtros;

[CasoDeUso(typeof(IValoresFiltroConsumoClienteDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroConsumoClienteDameLista : IValoresFiltroConsumoClienteDameLista
{
    private readonly IRepositorioDeFiltrosConsumosCliente repositorio;
    private readonly IRepositorioDeArticulos repositorioDeArticulos;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    private const int Elementos = 5;
    private const int ElementosBusquedaRapida = 40;

    public ValoresFiltroConsumoClienteDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, 
        IRepositorioDeFiltrosConsumosCliente p_repositorio,
        IRepositorioDeArticulos p_repositorioDeArticulos,
        UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioDeArticulos =p_repositorioDeArticulos;
        usuario = p_usuario;
    }

    public IValoresFiltroConsumoClienteDameLista.ValorDeFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, IValoresFiltroConsumoClienteDameLista.Campo p_campo, Dalrazo.Filtros.Condicion p_filtros, int? p_pagina)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Routing depends on the enum's numeric order: the relational pattern sends every
            // Campo whose value is less than Articulo to DameValores, so inserting or reordering
            // members around Articulo changes which source a field uses. Articulo itself fails the
            // less-than test, so the order of the first two arms does not matter. Values above
            // Articulo reach the discard arm and throw ParametrosIncorrectosException.
            return p_campo switch
            {
                IValoresFiltroConsumoClienteDameLista.Campo.Articulo => repositorioDeArticulos
                    .DameListaArticuloIndexa(p_empgrupo_cod, p_emp_cod, null, "L", p_filtros, Dalrazo.Filtros.Ordenacion.Crea("gaart_des:asc"), p_pagina,  ElementosBusquedaRapida)
                    .Select(p => new IValoresFiltroConsumoClienteDameLista.ValorDeFiltro(p.Gaart_cod, p.Gaart_des, null))
                    .ToArray(),

                < IValoresFiltroConsumoClienteDameLista.Campo.Articulo => 
                        repositorio.DameValores(p_empgrupo_cod, p_emp_cod, 
                            p_campo.ValorEnum(), p_filtros, p_pagina, Elementos)
                        .Select(p => new IValoresFiltroConsumoClienteDameLista.ValorDeFiltro(p.Cod, p.Descrip, p.Padre))
                        .ToArray(),
                
                _ => throw new ParametrosIncorrectosException(),
            };
        });
    }
}
