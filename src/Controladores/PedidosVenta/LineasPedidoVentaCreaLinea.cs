using System;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Dalrazo.Jsons.Conversores;
using ILPVCrea = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaCrea;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>Modelo de petición para añadir una línea a un pedido de venta</summary>
[DataContract(Name = "LineasPedidoVentaCreaLinea")]
public class LineasPedidoVentaCreaLinea
{
    /// <summary>Artículo</summary>
    public string? Gaart_cod { get; set; }

    /// <summary>Descripción</summary>
    public string? Descrip { get; set; }

    /// <summary>Código de almacén</summary>
    public string? Gaalmnom_cod { get; set; }

    /// <summary>Cantidad</summary>
    public decimal C_uni1 { get; set; }

    /// <summary>Precio unitario</summary>
    public decimal? Pr_precio { get; set; }

    /// <summary>Descuento prefijado en %</summary>
    public decimal? Pj_dtomed { get; set; }

    /// <summary>Motivo del descuento</summary>
    public string? Motivo { get; set; }

    /// <summary>Fecha entrega estimada</summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; set; }
}

/// <summary>Extensiones para el modelo de petición para añadir una línea a un pedido de venta</summary>
public static class LineasPedidoVentaCreaExtensiones
{
    /// <summary>Ejecuta el caso de uso sobre ILineasPedidoVentaCrea</summary>
    /// <param name="p_casoDeUso">Caso de uso</param>
    /// <param name="p_empgrupo_cod">Grupo de empresa</param>
    /// <param name="p_emp_cod">Empresa</param>
    /// <param name="p_ggpedtip_cod">Gestión de pedido</param>
    /// <param name="p_n_pedido">Número de pedido</param>
    /// <param name="p_peticion">Modelo de entrada del caso de uso</param>
    /// <returns>Resultado del caso de uso ILineasPedidoVentaCrea.Linea</returns>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta.ILineasPedidoVentaCrea.Linea Ejecuta(
        this ILPVCrea p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggpedtip_cod,
        int p_n_pedido,
        LineasPedidoVentaCreaLinea p_peticion)
        => p_casoDeUso.Ejecuta(
            p_empgrupo_cod: p_empgrupo_cod,
            p_emp_cod: p_emp_cod,
            p_ggpedtip_cod: p_ggpedtip_cod,
            p_n_pedido: p_n_pedido,
            p_gaart_cod: p_peticion.Gaart_cod,
            p_descrip: p_peticion.Descrip,
            p_gaalmnom_cod: p_peticion.Gaalmnom_cod,
            p_c_uni1: p_peticion.C_uni1,
            p_pr_precio: p_peticion.Pr_precio,
            p_pj_dtomed: p_peticion.Pj_dtomed,
            p_motivo: p_peticion.Motivo,
            p_f_entrprev: p_peticion.F_entrprev
        );
}
