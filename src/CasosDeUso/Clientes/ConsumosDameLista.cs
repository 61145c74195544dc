/*
 * Returns one page of a client's consumed articles for a company. A single unit-of-work call
 * verifies the company, then checks the client, and queries the client repository only when that
 * check succeeds. Optional date bounds and the image format enum are turned into the values the
 * repository expects. The repository page is then projected into result articles, together with
 * its four page links.
 */
using System;
using System.Linq;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

using IResultados = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosDameLista.Resultados;
using IResultadosArticulo=Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosDameLista.Resultados.ResultadosArticulo;
using IVerificacionCliente = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes.VerificacionCliente;
using RCLC_ConsumosDameFicha = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ConsumosDameFicha;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    /// <summary>
    /// Registered through the attribute as the scoped implementation of the consumption-list use
    /// case interface.
    /// </summary>
    [CasoDeUso(typeof(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosDameLista), ServiceLifetime.Scoped)]
    public class ConsumosDameLista : Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;
        private readonly IVerificaciones verificaciones;

        /// <summary>
        /// Stores the three injected dependencies unchanged; every call to Ejecuta uses them.
        /// </summary>
        public ConsumosDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio, IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
        } // Constructor

        /// <summary>
        /// A missing lower or upper date becomes DateTime.MinValue or DateTime.MaxValue, so that
        /// side is left open. For example, passing only a start date lists consumption from that
        /// date with no upper limit. Filters, order, page and page size are passed through
        /// unchanged, nulls included.
        /// </summary>
        public IResultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, IConsumosDameLista.FormatoImagen p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // Buscamos y devolvemos
            ListadoPaginado<IRepositorioDeClientes.Consumo> retorno = unidadDeTrabajo.Ejecuta(() =>
            {
                // The company check runs first, inside the same unit of work, before the client is
                // looked up.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                IVerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
                switch (verificacionCliente)
                {
                    // An unknown client and a client whose company is not allowed each raise a
                    // different exception, with the client code formatted into a message from the
                    // consumption-sheet resources.
                    case IVerificacionCliente.ClienteNoExiste:
                        throw new NoExisteException(string.Format(RCLC_ConsumosDameFicha.ClienteNoExiste, p_ggclipr_cod));
                    case IVerificacionCliente.EmpresaNoPermitida:
                        throw new NoPermitidoException(string.Format(RCLC_ConsumosDameFicha.ClienteNoPermitido, p_ggclipr_cod));
                    case IVerificacionCliente.Ok:
                        // LienzoyPintura is sent as "L" and Fondo as "F". Any other format throws
                        // NotSupportedException before the repository is queried.
                        return repositorio.DameListaConsumo(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des ?? DateTime.MinValue, p_f_consumo_has ?? DateTime.MaxValue, p_formatoImagen switch
                        {
                            IConsumosDameLista.FormatoImagen.LienzoyPintura => "L",
                            IConsumosDameLista.FormatoImagen.Fondo => "F",
                            _ => throw new NotSupportedException()
                        }, p_filtros, p_orden, p_pagina, p_elementos);

                    // Any verification result other than the three handled cases is rejected
                    // instead of being treated as success.
                    default:
                        throw new NotSupportedException();
                } // switch
            }); // unidadDeTrabajo.Ejecuta

            // Devolvemos los resultados
            return new IResultados(
                retorno.Elementos
                    .Select((px) => new IResultadosArticulo(
                        px.Gaart_cod, px.Gaart_des, px.Gaart_des_des,
                        px.Pr_precio_ult_consumo, px.Cantidad_ult_consumo, px.Cantidad_Total, px.Ggalbtip_cod_ult_consumo, (decimal)px.N_albaran_ult_consumo, px.F_ult_consumo,
                        px.CantidadDisponible, px.Disponibilidad, px.F_disponible, px.Imagen, px.Color, px.ColorRGB, px.Talla, px.ClasifProd1, px.ClasifProd2, px.ClasifProd3, px.ClasifProd4, px.ClasifProd5, px.Monedas_cod, px.Monedas_des, px.Monedas_iso, px.Mes_mov
                    ))
                    .ToArray(),
                retorno.PaginaPrimera, retorno.PaginaAnterior, retorno.PaginaSiguiente, retorno.PaginaUltima
            );
        } // Ejecuta
    } // ConsumosDameLista
} // Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
