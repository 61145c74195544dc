/*
 * Proposes articles that are bought together with a given article, using association rules from an
 * external engine. A first unit-of-work call checks the customer or, without one, the company,
 * then checks the article and reads the company's sales as arrays of article codes. MotorApriori
 * posts these and returns rules. Only single-antecedent rules for the article are kept, ranked by
 * confidence and then support, and their consequents are flattened without repeats. A second
 * unit-of-work call keeps the candidates that verify Ok and reads each one with the customer's
 * prices. The result is mapped to Propuesto records with plain-text descriptions.
 */
using System;
using System.Linq;
using System.Net.Http;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using RecursosArticulos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Articulos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos
{
    /// <summary>
    /// Use case registered as the scoped implementation of IArticulosDamePropuestos; proposes the
    /// articles that are bought together with an article, most likely first, with the prices of
    /// the customer.
    /// </summary>
    [CasoDeUso(typeof(IArticulosDamePropuestos), ServiceLifetime.Scoped)]
    public class ArticulosDamePropuestos : IArticulosDamePropuestos
    {
        private readonly IRepositorioDeArticulos repositorio;
        private readonly IRepositorioDeClientes repositorioCliente;
        private readonly IVerificaciones verificaciones;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;
        private readonly IMarkdown markdown;
        /// <summary>
        /// Creates the HTTP client used to reach the rule engine.
        /// </summary>
        private readonly IHttpClientFactory clientes;
        /// <summary>
        /// Holds the engine address in Apriori.
        /// </summary>
        private readonly OpcionesPrediccion opciones;

        /// <summary>
        /// p_opciones.Value is read once here, so each scoped instance keeps the options it was
        /// built with.
        /// </summary>
        public ArticulosDamePropuestos(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeArticulos p_repositorio, UsuarioDePeticion p_usuario, IRepositorioDeClientes p_repositorioCliente, IVerificaciones p_verificaciones, IMarkdown p_markdown, IHttpClientFactory p_clientes, IOptions<OpcionesPrediccion> p_opciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.usuario = p_usuario;
            this.repositorioCliente = p_repositorioCliente;
            this.verificaciones = p_verificaciones;
            this.markdown = p_markdown;
            this.clientes = p_clientes;
            this.opciones = p_opciones.Value;
        }

        /// <summary>
        /// The engine is called synchronously between the two units of work; an unreachable or
        /// failing engine surfaces as NoDisponibleException with the MotorNoDisponible message,
        /// after the first checks have passed.
        /// </summary>
        public IArticulosDamePropuestos.Propuesto[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod)
        {
            // The customer and the article are checked, and the sales read, in one unit of work.
            var transacciones = unidadDeTrabajo.Ejecuta(() =>
            {
                // A named customer is verified instead of the company, not in addition to it.
                if (p_ggclipr_cod != null)
                {
                    switch (repositorioCliente.VerificaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod.Value))
                    {
                        case IRepositorioDeClientes.VerificacionCliente.Ok:
                            break;

                        case IRepositorioDeClientes.VerificacionCliente.NoExiste:
                            throw new NoExisteException(string.Format(RecursosArticulos.ArticulosDamePropuestos.ClienteNoExiste, p_ggclipr_cod.Value));

                        case IRepositorioDeClientes.VerificacionCliente.NoPermitido:
                            throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDamePropuestos.ClienteNoPermitido, p_ggclipr_cod.Value));

                        default:
                            throw new NotSupportedException();
                    }
                }
                else
                {
                    verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                }

                switch (repositorio.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod))
                {
                    case IRepositorioDeArticulos.VerificacionArticulo.Ok:
                        // The transactions depend only on the group and company codes, not on the
                        // article or the customer; they are the company-wide input the engine
                        // mines for rules.
                        return repositorioCliente.DameListaArticulosPorAlbaran(p_empgrupo_cod, p_emp_cod).ToArray();

                    case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                        throw new NoExisteException(string.Format(RecursosArticulos.ArticulosDamePropuestos.NoExiste, p_gaart_cod));

                    case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                        throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDamePropuestos.NoPermitido, p_gaart_cod));

                    // Historico is refused like NoPermitido, so no proposals are given for
                    // historic articles.
                    case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                        throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDamePropuestos.Historico, p_gaart_cod));

                    default:
                        throw new NotSupportedException();
                }
            });

            // The engine is asked outside the unit of work: the consequents of the rules whose
            // only antecedent is the article, by confidence and support.
            var propuestos = MotorApriori.Reglas(clientes, opciones.Apriori, transacciones, RecursosArticulos.ArticulosDamePropuestos.MotorNoDisponible)
                .Where(r => r.Antecedentes.Length == 1 && r.Antecedentes[0] == p_gaart_cod)
                .OrderByDescending(r => r.Confianza).ThenByDescending(r => r.Soporte)
                .SelectMany(r => r.Consecuentes)
                .Where(c => c != p_gaart_cod)
                .Distinct()
                .ToArray();

            // Only the proposed articles the user may see, with the customer's prices.
            var articulos = unidadDeTrabajo.Ejecuta(() => propuestos
                .Where(c => repositorio.VerificaArticulo(p_empgrupo_cod, p_emp_cod, c) == IRepositorioDeArticulos.VerificacionArticulo.Ok)
                .Select(c => repositorio.DameArticulo(p_empgrupo_cod, p_emp_cod, c, p_ggclipr_cod ?? usuario.Ggclipr_cod ?? 0, usuario.Gvagente_cod, "F"))
                .ToArray());

            // The order is that of the ranked, de-duplicated consequents: for rules A→{B} with
            // confidence 0.9 and A→{C,B} with confidence 0.7, asking for A gives B, then C.
            // Candidates that failed verification were dropped, so the array may be shorter than
            // the consequents, or empty.
            return
            [..
                articulos.Select(p => new IArticulosDamePropuestos.Propuesto(
                    p.Gaart_cod,
                    p.Gaart_des,
                    p.Gaartdes_des_md != null ? markdown.DameTextoPlano(p.Gaartdes_des_md) : markdown.DameTextoPlano(p.Gaartdes_des),
                    p.Pr_precio,
                    p.Descuento,
                    p.CantidadDisponible,
                    p.Disponibilidad,
                    p.F_disponible,
                    p.Imagen,
                    p.Pr_neto))
            ];
        }
    }
}
