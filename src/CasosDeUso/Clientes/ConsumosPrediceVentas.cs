/*
 * Builds the sales forecast of one article for one customer. It checks the company and the
 * customer, then reads the article's consumption record and two monthly sales lists, all in one
 * unit of work. The client's list sets the month range. The article's sales are laid over that
 * range as a gap-free series and sent to the forecasting engine. The result joins the last twelve
 * months of actual sales, the customer share, the forecast year and the growth percentage with
 * monthly and yearly forecast rows.
 */
using System;
using System.Linq;
using System.Net.Http;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using IVerificacionCliente = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeClientes.VerificacionCliente;
using RCLC_ConsumosPrediceVentas = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Clientes.ConsumosPrediceVentas;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas), ServiceLifetime.Scoped)]
    public class ConsumosPrediceVentas : Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IConsumosPrediceVentas
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeClientes repositorio;
        private readonly IVerificaciones verificaciones;
        private readonly IHttpClientFactory clientes;
        /// <summary>
        /// Only its Prophet value is read, as the address MotorProphet.Predice posts the series to;
        /// it is taken once from IOptions.Value when the instance is built.
        /// </summary>
        private readonly OpcionesPrediccion opciones;

        public ConsumosPrediceVentas(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio, IVerificaciones p_verificaciones, IHttpClientFactory p_clientes, IOptions<OpcionesPrediccion> p_opciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.verificaciones = p_verificaciones;
            this.clientes = p_clientes;
            this.opciones = p_opciones.Value;
        } // Constructor

        /// <summary>
        /// The monthly sales of one article to the customer and their forecast for the next twelve
        /// months, over the months of the customer's whole history. An article the customer never
        /// bought does not exist for this customer.
        /// </summary>
        public IConsumosPrediceVentas.Articulo Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_gaart_cod)
        {
            // Buscamos el histórico del cliente y del artículo
            var (consumo, ventasCliente, ventasArticulo) = unidadDeTrabajo.Ejecuta(() =>
            {
                // The company is checked before the customer, and both checks share the unit of
                // work with the reads that follow.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                switch (repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod))
                {
                    case IVerificacionCliente.NoExiste:
                        throw new NoExisteException(string.Format(RCLC_ConsumosPrediceVentas.ClienteNoExiste, p_ggclipr_cod));
                    case IVerificacionCliente.NoPermitido:
                        throw new NoPermitidoException(string.Format(RCLC_ConsumosPrediceVentas.ClienteNoPermitido, p_ggclipr_cod));
                    case IVerificacionCliente.Ok:
                        // The consumption lookup spans DateTime.MinValue to MaxValue so no date
                        // limits it. A null result means the customer never bought the article and
                        // raises ArticuloNoExiste, formatted with the article and customer codes.
                        // Only its Imagen is used later. The ToArray calls run both monthly reads
                        // before the unit of work ends.
                        return (repositorio.DameConsumo(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, DateTime.MinValue, DateTime.MaxValue, p_gaart_cod, "L")
                                    ?? throw new NoExisteException(string.Format(RCLC_ConsumosPrediceVentas.ArticuloNoExiste, p_gaart_cod, p_ggclipr_cod)),
                                repositorio.DameListaVentasMensuales(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, null).ToArray(),
                                repositorio.DameListaVentasMensuales(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_gaart_cod).ToArray());
                    // Any verification value other than the three handled cases ends in
                    // NotSupportedException.
                    default:
                        throw new NotSupportedException();
                } // switch
            }); // unidadDeTrabajo.Ejecuta

            // Pedimos la predicción al motor (fuera de la unidad de trabajo)
            var desde = ventasCliente.First().Mes;
            // The range is the first and last Mes of the client's list, so it relies on that list
            // being in ascending month order. An empty list makes First throw
            // InvalidOperationException.
            var hasta = ventasCliente.Last().Mes;
            // The article's series is laid over the client's range, so months with no article
            // sales count as zero. Example: client history Jan 2022 to Dec 2023 and article bought
            // only in 2023 gives 24 points, the first 12 at zero.
            var serie = MotorProphet.Serie(ventasArticulo, desde, hasta);
            // A failed or unreachable engine surfaces as NoDisponibleException carrying the
            // MotorNoDisponible text. The reply holds the fitted history months as well as the
            // Periodos months after hasta.
            var predicciones = MotorProphet.Predice(clientes, opciones.Prophet, serie, RCLC_ConsumosPrediceVentas.MotorNoDisponible);
            // Actual sales by month, used to fill the monthly rows. Forecast months are not keys,
            // so GetValueOrDefault yields 0 for them. Keys are unique because Serie steps exactly
            // one month at a time.
            var venta = serie.ToDictionary(p => p.Ds, p => p.Y);

            // Sum of the last Periodos months, or of the whole series when it is shorter. With 8
            // months of history, all 8 are summed.
            var ventaAnual = serie.TakeLast(MotorProphet.Periodos).Sum(p => p.Y);
            // This is the denominator of the share. Example: 250 for the article over 1000 for the
            // customer gives 25.00. A zero customer total yields share 0 instead of a division by
            // zero.
            var ventaAnualCliente = MotorProphet.Serie(ventasCliente, desde, hasta).TakeLast(MotorProphet.Periodos).Sum(p => p.Y);
            // Only months after hasta count, which is the forecast year. Example: hasta Dec 2023
            // sums Jan through Dec 2024. Incremento from 1000 to 1200 gives 20.00. The yearly rows
            // group every returned month by calendar year, so the first history year may be
            // partial.
            var prediccionAnual = predicciones.Where(p => p.Ds > hasta).Sum(p => p.Yhat);

            // Devolvemos el resultado
            return new IConsumosPrediceVentas.Articulo(
                ventaAnual,
                prediccionAnual,
                ventaAnualCliente == 0 ? 0 : Math.Round(ventaAnual / ventaAnualCliente * 100, 2),
                MotorProphet.Incremento(ventaAnual, prediccionAnual),
                consumo.Imagen,
                predicciones
                    .Select(p => new IConsumosPrediceVentas.Articulo.ArticuloPrediccionesMensuales(p.Ds, venta.GetValueOrDefault(p.Ds), p.Yhat, p.Yhat_lower, p.Yhat_upper, p.Trend))
                    .ToArray(),
                predicciones
                    .GroupBy(p => p.Ds.Year)
                    .Select(g => new IConsumosPrediceVentas.Articulo.ArticuloPrediccionesAnuales(new DateTime(g.Key, 1, 1), g.Sum(p => p.Yhat), g.Sum(p => p.Yhat_lower), g.Sum(p => p.Yhat_upper)))
                    .ToArray());
        } // Ejecuta
    } // ConsumosPrediceVentas
} // Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
