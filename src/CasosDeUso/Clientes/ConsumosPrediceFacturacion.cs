/*
 * Forecasts a customer's monthly sales next to its recorded history. One unit-of-work call checks
 * the company and the customer, then reads the customer and all its monthly sales. With no sales
 * it returns at once, with an increment of 0, the tariff currency and empty lists. Otherwise
 * MotorProphet builds a series from the first to the last sales month and the external engine
 * forecasts it. The result holds an increment figure, per-month rows pairing actual and predicted
 * values, and per-year totals of the predictions.
 */
using System;
using System.Linq;
using System.Net.Http;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using IVerificacionCliente = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes.VerificacionCliente;
using RCLC_ConsumosPrediceFacturacion = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ConsumosPrediceFacturacion;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceFacturacion), ServiceLifetime.Scoped)]
    public class ConsumosPrediceFacturacion : Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceFacturacion
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;
        private readonly IVerificaciones verificaciones;
        private readonly UsuarioDePeticion usuario;
        private readonly IHttpClientFactory clientes;
        private readonly OpcionesPrediccion opciones;

        public ConsumosPrediceFacturacion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio, IVerificaciones p_verificaciones, UsuarioDePeticion p_usuario, IHttpClientFactory p_clientes, IOptions<OpcionesPrediccion> p_opciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
            this.usuario = p_usuario;
            this.clientes = p_clientes;
            this.opciones = p_opciones.Value;
        } // Constructor

        /// <summary>
        /// The customer's monthly sales and their forecast for the next twelve months, month by
        /// month and by year. A customer with no sales has no forecast.
        /// </summary>
        public IConsumosPrediceFacturacion.Cliente Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
        {
            // Buscamos el histórico
            var (cliente, ventas) = unidadDeTrabajo.Ejecuta(() =>
            {
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                switch (repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod))
                {
                    case IVerificacionCliente.NoExiste:
                        throw new NoExisteException(string.Format(RCLC_ConsumosPrediceFacturacion.ClienteNoExiste, p_ggclipr_cod));
                    case IVerificacionCliente.NoPermitido:
                        throw new NoPermitidoException(string.Format(RCLC_ConsumosPrediceFacturacion.ClienteNoPermitido, p_ggclipr_cod));
                    case IVerificacionCliente.Ok:
                        // The customer record is read for its tariff currency, using the request
                        // user's name, profile and code; the sales list is materialised with
                        // ToArray inside the unit of work.
                        return (repositorio.DameCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod),
                                repositorio.DameListaVentasMensuales(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, null).ToArray());
                    default:
                        throw new NotSupportedException();
                } // switch
            }); // unidadDeTrabajo.Ejecuta

            // The early return avoids calling the engine with an empty series and stops First and
            // Last from throwing on an empty array.
            if (ventas.Length == 0)
                return new IConsumosPrediceFacturacion.Cliente(0, cliente.Monedas_tarif_iso, [], []);

            // Pedimos la predicción al motor (fuera de la unidad de trabajo)
            var serie = MotorProphet.Serie(ventas, ventas.First().Mes, ventas.Last().Mes);
            // The engine is called after the unit of work has returned, with the Prophet address
            // from the options and the MotorNoDisponible message. Incremento then receives the sum
            // of the last MotorProphet.Periodos actual months and the sum of the predictions after
            // the last actual month. The yearly totals group the predictions by calendar year,
            // each dated the first day of its year.
            var predicciones = MotorProphet.Predice(clientes, opciones.Prophet, serie, RCLC_ConsumosPrediceFacturacion.MotorNoDisponible);
            // Actual values are keyed by month, so each prediction row can be paired with the real
            // sale of the same month; months with no actual sale, such as forecast months, get the
            // default value, zero.
            var venta = serie.ToDictionary(p => p.Ds, p => p.Y);

            // Devolvemos el resultado
            return new IConsumosPrediceFacturacion.Cliente(
                MotorProphet.Incremento(serie.TakeLast(MotorProphet.Periodos).Sum(p => p.Y), predicciones.Where(p => p.Ds > serie.Last().Ds).Sum(p => p.Yhat)),
                cliente.Monedas_tarif_iso,
                predicciones
                    .Select(p => new IConsumosPrediceFacturacion.Cliente.ClientePrediccionesMensuales(p.Ds, venta.GetValueOrDefault(p.Ds), p.Yhat, p.Yhat_lower, p.Yhat_upper, p.Trend))
                    .ToArray(),
                predicciones
                    .GroupBy(p => p.Ds.Year)
                    .Select(g => new IConsumosPrediceFacturacion.Cliente.ClientePrediccionesAnuales(new DateTime(g.Key, 1, 1), g.Sum(p => p.Yhat), g.Sum(p => p.Yhat_lower), g.Sum(p => p.Yhat_upper)))
                    .ToArray());
        } // Ejecuta
    } // ConsumosPrediceFacturacion
} // Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
