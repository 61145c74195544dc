using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using ILPVActualiza = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaActualiza;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>Modelo de respuesta para la línea de un pedido de venta después de actualizar una línea</summary>
[DataContract(Name = "LineasPedidoVentaActualizaOkLinea")]
public class LineasPedidoVentaActualizaOkLinea
{
    /// <summary>Número de línea</summary>
    [Required]
    public int N_lin { get; init; }

    /// <summary>Artículo</summary>
    public string? Gaart_cod { get; init; }

    /// <summary>Artículo</summary>
    public string? Gaart_des { get; init; }

    /// <summary>Descripción</summary>
    public string? Descrip { get; init; }

    /// <summary>Código de almacén</summary>
    public string? Gaalmnom_cod { get; init; }

    /// <summary>Descripción de almacén</summary>
    public string? Gaalmnom_des { get; init; }

    /// <summary>Cantidad</summary>
    public decimal C_uni1 { get; init; }

    /// <summary>Cantidad suministrada sobre la cantidad prevista</summary>
    public decimal? C_serv1 { get; init; }

    /// <summary>Código de unidad</summary>
    public string? Gaunitip_uni1 { get; init; }

    /// <summary>Unidad de medida</summary>
    public string? Gaunitip_uni1_des { get; init; }

    /// <summary>Precio unitario</summary>
    public decimal Pr_precio { get; init; }

    /// <summary>Descuento prefijado en %</summary>
    public decimal? Pj_dtomed { get; init; }

    /// <summary>Motivo del descuento</summary>
    public string? Motivo { get; init; }

    /// <summary>Importe</summary>
    public decimal Importe { get; init; }

    /// <summary>Fecha entrega estimada</summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; init; }

    /// <summary>Solicitar compra para stock</summary>
    public string? Hist_sn { get; init; }

    /// <summary>Indicador de la situación de disponibilidad del artículo en almacén</summary>
    public DisponibilidadArticulo? Disponibilidad { get; init; }
    
    /// <summary>Fecha de disponibilidad</summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_disponible { get; init; }
    
    /// <summary>Código de moneda</summary>
    public string? Monedas_cod { get; init; }
    
    /// <summary>Descripción de moneda</summary>
    public string? Monedas_des { get; init; }
    
    /// <summary>ISO de moneda</summary>
    public string? Monedas_iso { get; init; }

    /// <summary>Indicador de la situación de disponibilidad del artículo en almacén</summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "LineasPedidoVentaActualizaOkLineaDisponibilidadArticulo")]
    public enum DisponibilidadArticulo
    {
        /// <summary>Disponible</summary>
        [EnumMember(Value = "D")]
        D,
        /// <summary>Escasez</summary>
        [EnumMember(Value = "L")]
        L,
        /// <summary>No disponible</summary>
        [EnumMember(Value = "N")]
        N,
    }

    /// <summary>Indicador de la situación de disponibilidad del artículo en almacén</summary>
    public static class DisponibilidadArticuloExtensiones
    {
        /// <summary>Devuelve el DisponibilidadArticulo pasado a modelo de respuesta</summary>
        /// <param name="p_valor">Valor a transformar</param>
        /// <returns>DisponibilidadArticulo del modelo de respuesta</returns>
        public static LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo AModeloDeRespuesta(ILPVActualiza.Linea.DisponibilidadArticulo p_valor)
        {
            // Each use-case value maps to the response value with the same letter, so the JSON
            // keeps the codes D, L and N. A value outside these three cases, for example one cast
            // from an integer or added to the use-case enum later, raises
            // ParametrosIncorrectosException instead of being passed through as a number.
            switch (p_valor)
            {
                // The cases are matched by name, not by the numeric value of the enum, so
                // reordering either enum does not change the mapping.
                case ILPVActualiza.Linea.DisponibilidadArticulo.D: return LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo.D;
                case ILPVActualiza.Linea.DisponibilidadArticulo.L: return LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo.L;
                case ILPVActualiza.Linea.DisponibilidadArticulo.N: return LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo.N;
                default: throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>Devuelve el DisponibilidadArticulo pasado a modelo de respuesta</summary>
        /// <param name="p_valor">Valor a transformar</param>
        /// <returns>DisponibilidadArticulo del modelo de respuesta</returns>
        public static LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo? AModeloDeRespuesta(ILPVActualiza.Linea.DisponibilidadArticulo? p_valor)
        {
            // A missing availability stays null in the response rather than being defaulted to one
            // of the three states.
            if (p_valor is null) return null;
            // Once the null case has returned, the non-null value is mapped under the same rules
            // and with the same exception as the non-nullable overload.
            switch (p_valor.Value)
            {
                case ILPVActualiza.Linea.DisponibilidadArticulo.D: return LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo.D;
                case ILPVActualiza.Linea.DisponibilidadArticulo.L: return LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo.L;
                case ILPVActualiza.Linea.DisponibilidadArticulo.N: return LineasPedidoVentaActualizaOkLinea.DisponibilidadArticulo.N;
                default: throw new ParametrosIncorrectosException();
            }
        }
    }

    /// <summary>Constructor</summary>
    /// <param name="p_n_lin">Número de línea</param>
    /// <param name="p_gaart_cod">Artículo</param>
    /// <param name="p_gaart_des">Artículo</param>
    /// <param name="p_descrip">Descripción</param>
    /// <param name="p_gaalmnom_cod">Código de almacén</param>
    /// <param name="p_gaalmnom_des">Descripción de almacén</param>
    /// <param name="p_c_uni1">Cantidad</param>
    /// <param name="p_c_serv1">Cantidad suministrada sobre la cantidad prevista</param>
    /// <param name="p_gaunitip_uni1">Código de unidad</param>
    /// <param name="p_gaunitip_uni1_des">Unidad de medida</param>
    /// <param name="p_pr_precio">Precio unitario</param>
    /// <param name="p_pj_dtomed">Descuento prefijado en %</param>
    /// <param name="p_motivo">Motivo del descuento</param>
    /// <param name="p_importe">Importe</param>
    /// <param name="p_f_entrprev">Fecha entrega estimada</param>
    /// <param name="p_hist_sn">Solicitar compra para stock</param>
    /// <param name="p_disponibilidad">Indicador de la situación de disponibilidad del artículo en almacén</param>
    /// <param name="p_f_disponible">Fecha de disponibilidad</param>
    /// <param name="p_monedas_cod">Código de moneda</param>
    /// <param name="p_monedas_des">Descripción de moneda</param>
    /// <param name="p_monedas_iso">ISO de moneda</param>
    public LineasPedidoVentaActualizaOkLinea(
        int p_n_lin,
        string? p_gaart_cod,
        string? p_gaart_des,
        string? p_descrip,
        string? p_gaalmnom_cod,
        string? p_gaalmnom_des,
        decimal p_c_uni1,
        decimal? p_c_serv1,
        string? p_gaunitip_uni1,
        string? p_gaunitip_uni1_des,
        decimal p_pr_precio,
        decimal? p_pj_dtomed,
        string? p_motivo,
        decimal p_importe,
        DateTime? p_f_entrprev,
        string? p_hist_sn,
        DisponibilidadArticulo? p_disponibilidad,
        DateTime? p_f_disponible,
        string? p_monedas_cod,
        string? p_monedas_des,
        string? p_monedas_iso)
    {
        // Every property is copied exactly as given. Nothing here recomputes or checks Importe
        // against Pr_precio, C_uni1 or Pj_dtomed; the response shows whatever the use case
        // returned.
        N_lin = p_n_lin;
        Gaart_cod = p_gaart_cod;
        Gaart_des = p_gaart_des;
        Descrip = p_descrip;
        Gaalmnom_cod = p_gaalmnom_cod;
        Gaalmnom_des = p_gaalmnom_des;
        C_uni1 = p_c_uni1;
        C_serv1 = p_c_serv1;
        Gaunitip_uni1 = p_gaunitip_uni1;
        Gaunitip_uni1_des = p_gaunitip_uni1_des;
        Pr_precio = p_pr_precio;
        Pj_dtomed = p_pj_dtomed;
        Motivo = p_motivo;
        Importe = p_importe;
        F_entrprev = p_f_entrprev;
        Hist_sn = p_hist_sn;
        Disponibilidad = p_disponibilidad;
        F_disponible = p_f_disponible;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }
    
    /// <summary>Devuelve el modelo de caso de uso pasado a modelo de respuesta</summary>
    /// <param name="p_valor">Valor a transformar</param>
    /// <returns>Modelo de respuesta</returns>
    public static LineasPedidoVentaActualizaOkLinea? AModeloDeRespuesta(ILPVActualiza.Linea? p_valor)
    {
        // A null use-case line yields a null response instead of an exception, so callers must
        // handle a null result.
        if (p_valor is not null)
            return new LineasPedidoVentaActualizaOkLinea(
                p_n_lin: p_valor.N_lin,
                p_gaart_cod: p_valor.Gaart_cod,
                p_gaart_des: p_valor.Gaart_des,
                p_descrip: p_valor.Descrip,
                p_gaalmnom_cod: p_valor.Gaalmnom_cod,
                p_gaalmnom_des: p_valor.Gaalmnom_des,
                p_c_uni1: p_valor.C_uni1,
                p_c_serv1: p_valor.C_serv1,
                p_gaunitip_uni1: p_valor.Gaunitip_uni1,
                p_gaunitip_uni1_des: p_valor.Gaunitip_uni1_des,
                p_pr_precio: p_valor.Pr_precio,
                p_pj_dtomed: p_valor.Pj_dtomed,
                p_motivo: p_valor.Motivo,
                p_importe: p_valor.Importe,
                p_f_entrprev: p_valor.F_entrprev,
                p_hist_sn: p_valor.Hist_sn,
                p_disponibilidad: DisponibilidadArticuloExtensiones.AModeloDeRespuesta(p_valor.Disponibilidad),
                p_f_disponible: p_valor.F_disponible,
                p_monedas_cod: p_valor.Monedas_cod,
                p_monedas_des: p_valor.Monedas_des,
                p_monedas_iso: p_valor.Monedas_iso
            );

        // This is reached only when the input line is null.
        return null;
    }

    /// <summary>Devuelve el modelo de caso de uso pasado a modelo de respuesta</summary>
    /// <param name="p_valor">Valor a transformar</param>
    /// <returns>Modelo de respuesta</returns>
    public static LineasPedidoVentaActualizaOkLinea? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaActualiza.Linea? p_valor)
        => AModeloDeRespuesta(p_valor);
}
