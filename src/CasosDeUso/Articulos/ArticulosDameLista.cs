/*
 * Lists articles for a company group and company, optionally for one client, and turns the
 * repository rows into the public result shape. Inside a unit of work it checks the client when a
 * client code is given, or the company otherwise. It then asks the repository for one page of
 * filtered, ordered rows, passing the requesting agent's code and the chosen image format. After
 * the unit of work returns, each row is copied into a result item with its description reduced to
 * plain text, and the page markers are passed through.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using RecursosArticulos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Articulos;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos
{
    /// <summary>
    /// Busca una lista de articulos
    /// </summary>
    [CasoDeUsoAttribute(typeof(IArticulosDameLista), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ArticulosDameLista : IArticulosDameLista
    {
        private readonly IRepositorioDeArticulos repositorio;
        private readonly IRepositorioDeClientes repositorioCliente;
        private readonly IVerificaciones verificaciones;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Gives the agent code sent with every list query.
        /// </summary>
        private readonly UsuarioDePeticion usuario;
        /// <summary>
        /// Turns each article description into plain text after the query.
        /// </summary>
        private readonly IMarkdown markdown;

        public ArticulosDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeArticulos p_repositorio, UsuarioDePeticion p_usuario, IRepositorioDeClientes p_repositorioCliente, IVerificaciones p_verificaciones, IMarkdown markdown)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.usuario = p_usuario;
            this.repositorioCliente = p_repositorioCliente;
            this.verificaciones = p_verificaciones;
            this.markdown = markdown;
        }

        /// <summary>
        /// Filters, order and paging are handed to the repository unchanged, and the client code is
        /// optional.
        /// </summary>
        public IArticulosDameLista.Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, int? p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, IArticulosDameLista.FormatoImagen p_formatoImagen)
        {

            var v_tab = unidadDeTrabajo.Ejecuta(() =>
            {
                // With a client code only the client check runs; without one the company is
                // checked instead, so exactly one check comes before the query.
                if (p_ggclipr_cod != null)
                {
                    var veri = repositorioCliente.VerificaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod.Value);
                    switch (veri)
                    {
                        // Ok leaves the switch and lets the query run, while the other known
                        // results throw with the client code in the message.
                        case IRepositorioDeClientes.VerificacionCliente.Ok:
                            break;

                        case IRepositorioDeClientes.VerificacionCliente.NoExiste:
                            throw new NoExisteException(string.Format(RecursosArticulos.ArticulosDameLista.ClienteNoExiste, p_ggclipr_cod.Value));

                        case IRepositorioDeClientes.VerificacionCliente.NoPermitido:
                            throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDameLista.ClienteNoPermitido, p_ggclipr_cod.Value));

                        // Unhandled verification values throw rather than being read as success.
                        default:
                            throw new NotSupportedException();
                    }
                }
                else
                {
                    verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                }

                // A missing client code is sent as 0, and the image format enum is converted with
                // ValorEnum before the call.
                return repositorio.DameLista(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod ?? 0, usuario.Gvagente_cod, p_formatoImagen.ValorEnum(), p_filtros, p_orden, p_pagina, p_elementos);
            });

            // Runs after the unit of work has returned. Each row is copied field by field, and its
            // description is taken from Gaartdes_des_md when that is not null and from
            // Gaartdes_des otherwise, with either one passed through DameTextoPlano with false.
            // The four page markers are copied as they come.
            return new IArticulosDameLista.Resultados(
                v_tab.Elementos.Select(p => new IArticulosDameLista.Resultados.ResultadosArticulo(
                    p.Gaart_cod,
                    p.Gaart_des,
                    p.Gaartdes_des_md != null? markdown.DameTextoPlano(p.Gaartdes_des_md,false): markdown.DameTextoPlano(p.Gaartdes_des,false),
                    p.Pr_precio,
                    p.Descuento,
                    p.CantidadDisponible,
                    p.Disponibilidad,
                    p.F_disponible,
                    p.Imagen,
                    p.CantidadVendida,
                    p.Color,
                    p.ColorRgb,
                    p.Talla,
                    p.ClasifProd1,
                    p.ClasifProd2,
                    p.ClasifProd3,
                    p.ClasifProd4,
                    p.ClasifProd5,
                    p.Monedas_cod,
                    p.Monedas_des,
                    p.Monedas_iso,
                    p.Pr_neto
                    )).ToArray(),
                v_tab.PaginaPrimera,
                v_tab.PaginaAnterior,
                v_tab.PaginaSiguiente,
                v_tab.PaginaUltima
            );

        }
    }
}
