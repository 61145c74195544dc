/*
 * Gives one customer's consumption record for one article: the price, quantity and note of the
 * last consumption, the total quantity, stock and product details. One unit-of-work call checks
 * the company, then checks the customer with VerificaClienteCompleto. If that returns Ok, it reads
 * the record within the date range and in the requested image format. The record is then copied
 * into the interface's Articulo, with the last note number converted to decimal.
 */
using System;

using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using IVerificacionCliente = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes.VerificacionCliente;
using RCLC_ConsumosDameFicha = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ConsumosDameFicha;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosDameFicha), ServiceLifetime.Scoped)]
    public class ConsumosDameFicha : Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;
        private readonly IVerificaciones verificaciones;

        public ConsumosDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio, IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
        } // Constructor

        /// <summary>
        /// Empty dates mean no bound on that side. An article the customer was not delivered in
        /// the range does not exist for this customer.
        /// </summary>
        public IConsumosDameFicha.Articulo Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, string p_gaart_cod, IConsumosDameFicha.FormatoImagen p_formatoImagen)
        {
            // Buscamos y devolvemos
            IRepositorioDeClientes.Consumo consumo = unidadDeTrabajo.Ejecuta(() =>
            {
                // The company check runs first, so an unknown company fails before the customer is
                // looked at.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // The customer is verified by group and customer code only; the company code plays
                // no part in this check.
                IVerificacionCliente verificacionCliente = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);
                switch (verificacionCliente)
                {
                    case IVerificacionCliente.NoExiste:
                        throw new NoExisteException(string.Format(RCLC_ConsumosDameFicha.ClienteNoExiste, p_ggclipr_cod));
                    case IVerificacionCliente.NoPermitido:
                        throw new NoPermitidoException(string.Format(RCLC_ConsumosDameFicha.ClienteNoPermitido, p_ggclipr_cod));
                    case IVerificacionCliente.Ok:
                        // Null bounds widen to DateTime.MinValue and DateTime.MaxValue, so passing
                        // neither date covers the customer's whole history. The image format enum
                        // maps to the letters L and F; any other value throws
                        // NotSupportedException before the repository is queried. A null record
                        // from the repository becomes a NoExisteException naming both the article
                        // and the customer.
                        return repositorio.DameConsumo(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des ?? DateTime.MinValue, p_f_consumo_has ?? DateTime.MaxValue, p_gaart_cod, p_formatoImagen switch
                        {
                            IConsumosDameFicha.FormatoImagen.L => "L",
                            IConsumosDameFicha.FormatoImagen.F => "F",
                            _ => throw new NotSupportedException()
                        }) ?? throw new NoExisteException(string.Format(RCLC_ConsumosDameFicha.ArticuloNoExiste, p_gaart_cod, p_ggclipr_cod));
                    // Any other verification value stops the call with NotSupportedException.
                    default:
                        throw new NotSupportedException();
                } // switch
            }); // unidadDeTrabajo.Ejecuta

            // Devolvemos el resultado
            return new IConsumosDameFicha.Articulo(
                consumo.Gaart_cod, consumo.Gaart_des, consumo.Gaart_des_des,
                consumo.Pr_precio_ult_consumo, consumo.Cantidad_ult_consumo, consumo.Cantidad_Total, consumo.Ggalbtip_cod_ult_consumo, (decimal)consumo.N_albaran_ult_consumo, consumo.F_ult_consumo,
                consumo.CantidadDisponible, consumo.Disponibilidad, consumo.F_disponible, consumo.Imagen, consumo.Color, consumo.ColorRGB, consumo.Talla, consumo.ClasifProd1, consumo.ClasifProd2, consumo.ClasifProd3, consumo.ClasifProd4, consumo.ClasifProd5, consumo.Monedas_cod, consumo.Monedas_des, consumo.Monedas_iso, consumo.Mes_mov
            );
        } // Ejecuta
    } // ConsumosDameFicha
} // Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
