/*
 * Builds the full card of one article as seen by a named customer or, when none is named, by the
 * requesting user. One unit-of-work call first validates the scope: a named customer must pass
 * VerificaCliente, and without one only the company is checked through IVerificaciones. Then the
 * article is verified and, if Ok, read with the chosen customer, the user's agent code and the
 * format code "F". Outside the call, the repository record is copied field by field into the
 * interface's Articulo, with the description reduced to plain text.
 */
using System;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using RecursosArticulos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Articulos;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos
{
    /// <summary>
    /// Busca la ficha completa de un articulo
    /// </summary>
    [CasoDeUsoAttribute(typeof(IArticulosDameFicha), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ArticulosDameFicha : IArticulosDameFicha
    {
        private readonly IRepositorioDeArticulos repositorio;
        private readonly IRepositorioDeClientes repositorioCliente;
        private readonly IVerificaciones verificaciones;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// The request user supplies the fallback customer code and the agent code for the article
        /// read.
        /// </summary>
        private readonly UsuarioDePeticion usuario;
        private readonly IMarkdown markdown;

        public ArticulosDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeArticulos p_repositorio, UsuarioDePeticion p_usuario, IRepositorioDeClientes p_repositorioCliente, IVerificaciones p_verificaciones, IMarkdown p_markdown)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.usuario = p_usuario;
            this.repositorioCliente = p_repositorioCliente;
            this.verificaciones = p_verificaciones;
            this.markdown = p_markdown;
        }

        /// <summary>
        /// The article with the prices, discount and stock of the customer named, else of the
        /// customer that asks; the detail is the Markdown one when there is one.
        /// </summary>
        public IArticulosDameFicha.Articulo Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_ggclipr_cod)
        {
            var articulo = unidadDeTrabajo.Ejecuta(() =>
            {
                // The customer check and the company check are alternatives: with a customer code
                // only the customer is verified, and without one only the company is.
                if (p_ggclipr_cod != null)
                {
                    switch (repositorioCliente.VerificaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod.Value))
                    {
                        case IRepositorioDeClientes.VerificacionCliente.Ok:
                            // break leaves the switch and goes on to the article check below; the
                            // other cases end the call with an exception.
                            break;

                        case IRepositorioDeClientes.VerificacionCliente.NoExiste:
                            throw new NoExisteException(string.Format(RecursosArticulos.ArticulosDameFicha.ClienteNoExiste, p_ggclipr_cod.Value));

                        case IRepositorioDeClientes.VerificacionCliente.NoPermitido:
                            throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDameFicha.ClienteNoPermitido, p_ggclipr_cod.Value));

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
                        // The customer code falls back in order: the argument, then the request
                        // user's customer, then 0. For example, a null argument and a user with
                        // customer 15 read prices for 15; with neither set, 0 is passed.
                        return repositorio.DameArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_ggclipr_cod ?? usuario.Ggclipr_cod ?? 0, usuario.Gvagente_cod, "F");

                    case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                        throw new NoExisteException(string.Format(RecursosArticulos.ArticulosDameFicha.NoExiste, p_gaart_cod));

                    case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                        throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDameFicha.NoPermitido, p_gaart_cod));

                    // Historico articles are refused as not permitted, with a message of their
                    // own.
                    case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                        throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDameFicha.Historico, p_gaart_cod));

                    default:
                        throw new NotSupportedException();
                }
            });

            // Fields are passed in the positional order of the Articulo constructor, so a
            // reordering there must be matched here.
            return new IArticulosDameFicha.Articulo(
                articulo.Gaart_cod,
                articulo.Gaart_des,
                articulo.Gaartdes_des_md != null ? markdown.DameTextoPlano(articulo.Gaartdes_des_md, false) : markdown.DameTextoPlano(articulo.Gaartdes_des, false),
                articulo.Pr_precio,
                articulo.Descuento,
                articulo.CantidadDisponible,
                articulo.Disponibilidad,
                articulo.F_disponible,
                articulo.Imagen,
                articulo.CantidadVendida,
                articulo.Color,
                articulo.ColorRgb,
                articulo.Talla,
                articulo.ClasifProd1,
                articulo.ClasifProd2,
                articulo.ClasifProd3,
                articulo.ClasifProd4,
                articulo.ClasifProd5,
                articulo.Monedas_cod,
                articulo.Monedas_des,
                articulo.Monedas_iso,
                articulo.Pr_neto);
        }
    }
}
