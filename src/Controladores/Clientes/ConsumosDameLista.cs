namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.Filtros;
    using Dalrazo.Jsons.Conversores;

    /// <summary>
    /// Formato de la imagen.
    /// </summary>
    public class ConsumosDameListaFormatoImagenExtensiones
    {
        /// <summary>
        /// Pasa un valor del enumerado a su correspondiente de la lógica de negocio de esta API.
        /// </summary>
        /// <param name="p_valor">Valor del enumerado.</param>
        /// <returns>Valor de la lógica de negocio de esta API.</returns>
        /// <exception cref="ParametrosIncorrectosException">No existe en la lógica de negocio de esta API un valor equivalente al recibido.</exception>
        public static IConsumosDameLista.FormatoImagen AModeloDeCasoDeUso(ConsumosDameListaFormatoImagen p_valor)
        {
            // Each enum value must be listed here. An undeclared value, such as an out-of-range
            // integer cast to the enum, reaches the default and throws
            // ParametrosIncorrectosException.
            switch (p_valor)
            {
                // L is mapped by name to the use-case enum's L, so the numeric values of the two
                // enums need not match.
                case ConsumosDameListaFormatoImagen.L:
                    return IConsumosDameLista.FormatoImagen.L;
                // F is mapped by name as well. A new format needs a case here and in the nullable
                // overload below, or requests that use it will be rejected.
                case ConsumosDameListaFormatoImagen.F:
                    return IConsumosDameLista.FormatoImagen.F;
                // An unmapped format is reported as a parameter error. The call does not default
                // to either L or F.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Pasa un valor del enumerado a su correspondiente de la lógica de negocio de esta API.
        /// </summary>
        /// <param name="p_valor">Valor del enumerado.</param>
        /// <returns>Valor de la lógica de negocio de esta API.</returns>
        /// <exception cref="ParametrosIncorrectosException">No existe en la lógica de negocio de esta API un valor equivalente al recibido.</exception>
        public static IConsumosDameLista.FormatoImagen? AModeloDeCasoDeUso(ConsumosDameListaFormatoImagen? p_valor)
        {
            // A null format gives null, not an exception. Only a non-null value with no
            // counterpart is rejected.
            if (p_valor == null) return null;
            // This mapping repeats the non-nullable overload and has to be kept identical to it by
            // hand.
            switch (p_valor.Value)
            {
                case ConsumosDameListaFormatoImagen.L:
                    return IConsumosDameLista.FormatoImagen.L;
                case ConsumosDameListaFormatoImagen.F:
                    return IConsumosDameLista.FormatoImagen.F;
                default:
                    // The failure matches the non-nullable overload, so callers see the same
                    // exception whichever overload is used.
                    throw new ParametrosIncorrectosException();
            }
        }
    }

    /// <summary>
    /// <para>Módulo B2B, servicio Clientes.</para>
    /// <para>Caso de uso Consumos.Dame.</para>
    /// </summary>
    public static class ConsumosDameListaExtensiones
    {
        #region Métodos

        /// <summary>
        /// <para>Módulo B2B, servicio Clientes.</para>
        /// <para>Caso de uso Consumos.Dame.</para>
        /// </summary>
        /// <param name="p_casoDeUso">Lógica de negocio de esta API que se usará para realizar la operación.</param>
        /// <param name="p_empgrupo_cod">Grupo empresarial.</param>
        /// <param name="p_emp_cod">Empresa.</param>
        /// <param name="p_ggclipr_cod">Cód.cliente en nuestro B2B.</param>
        /// <param name="p_f_consumo_des">Fecha del albarán de la última venta de cada artículo desde.</param>
        /// <param name="p_f_consumo_has">Fecha del albarán de la última venta de cada artículo hasta.</param>
        /// <param name="p_formatoImagen">Formato de la imagen del artículo.</param>
        /// <param name="p_filtros">Datos para filtrar los artículos devueltos.</param>
        /// <param name="p_orden">Datos del orden en el que se quieren los artículos.</param>
        /// <param name="p_pagina">Si la respuesta va paginada, número de página recibido.</param>
        /// <param name="p_elementos">Si la respuesta va paginada, número de elementos por página.</param>
        /// <returns>Información devuelta por la lógica de negocio.</returns>
        /// <exception cref="ParametrosIncorrectosException">Error en los parámetros recibidos.</exception>
        public static IConsumosDameLista.Resultados Ejecuta(this IConsumosDameLista p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, ConsumosDameListaFormatoImagen p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // Only the image format is translated before the call, and an invalid one throws
            // before the use case runs. Filters, order, page and page size go through unchanged,
            // and the last two can be null when the response is not paginated.
            return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, ConsumosDameListaFormatoImagenExtensiones.AModeloDeCasoDeUso(p_formatoImagen), p_filtros, p_orden, p_pagina, p_elementos);
        }

        #endregion Métodos
    }

    /// <summary>
    /// Modelo devuelto por la operación Ejecuta de ConsumosDameListaExtensiones en ok.
    /// </summary>
    [DataContract(Name = "ConsumosDameListaOkArticulo")]
    public class ConsumosDameListaOkArticulo
    {
        #region Propiedades

        /// <summary>
        /// Propiedad del Json Gaart_cod
        /// </summary>
        public string Gaart_cod { get; init; }

        /// <summary>
        /// Propiedad del Json Gaart_des
        /// </summary>
        public string Gaart_des { get; init; }

        /// <summary>
        /// Propiedad del Json Gaartdes_des
        /// </summary>
        public string Gaartdes_des { get; init; }

        /// <summary>
        /// Propiedad del Json Pr_precio_ult_consumo
        /// </summary>
        public decimal Pr_precio_ult_consumo { get; init; }

        /// <summary>
        /// Propiedad del Json Cantidad_ult_consumo
        /// </summary>
        public decimal Cantidad_ult_consumo { get; init; }

        /// <summary>
        /// Propiedad del Json Cantidad_total
        /// </summary>
        public decimal Cantidad_total { get; init; }

        /// <summary>
        /// Propiedad del Json Ggalbtip_cod_ult_consumo
        /// </summary>
        public string Ggalbtip_cod_ult_consumo { get; init; }

        /// <summary>
        /// Propiedad del Json N_albaran_ult_consumo
        /// </summary>
        public decimal N_albaran_ult_consumo { get; init; }

        /// <summary>
        /// Propiedad del Json F_ult_consumo
        /// </summary>
        [JsonConverter(typeof(ConversorDate))]
        public DateTime F_ult_consumo { get; init; }

        /// <summary>
        /// Propiedad del Json CantidadDisponible
        /// </summary>
        public decimal? CantidadDisponible { get; init; }

        /// <summary>
        /// Propiedad del Json Disponibilidad
        /// </summary>
        public string Disponibilidad { get; init; }

        /// <summary>
        /// Propiedad del Json F_disponible
        /// </summary>
        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_disponible { get; init; }

        /// <summary>
        /// Propiedad del Json Imagen
        /// </summary>
        public string Imagen { get; init; }

        /// <summary>
        /// Propiedad del Json Color
        /// </summary>
        public string Color { get; init; }

        /// <summary>
        /// Propiedad del Json ColorRGB
        /// </summary>
        public string ColorRGB { get; init; }

        /// <summary>
        /// Propiedad del Json Talla
        /// </summary>
        public string Talla { get; init; }

        /// <summary>
        /// Propiedad del Json ClasifProd1
        /// </summary>
        public string ClasifProd1 { get; init; }

        /// <summary>
        /// Propiedad del Json ClasifProd2
        /// </summary>
        public string ClasifProd2 { get; init; }

        /// <summary>
        /// Propiedad del Json ClasifProd3
        /// </summary>
        public string ClasifProd3 { get; init; }

        /// <summary>
        /// Propiedad del Json ClasifProd4
        /// </summary>
        public string ClasifProd4 { get; init; }

        /// <summary>
        /// Propiedad del Json ClasifProd5
        /// </summary>
        public string ClasifProd5 { get; init; }

        /// <summary>
        /// Propiedad del Json Monedas_cod
        /// </summary>
        public string Monedas_cod { get; init; }

        /// <summary>
        /// Propiedad del Json Monedas_des
        /// </summary>
        public string Monedas_des { get; init; }

        /// <summary>
        /// Propiedad del Json Monedas_iso
        /// </summary>
        public string Monedas_iso { get; init; }

        /// <summary>
        /// Propiedad del Json Mes_mov
        /// </summary>
        public int Mes_mov { get; init; }

        #endregion Propiedades

        #region Constructores

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_gaart_cod">Campo</param>
        /// <param name="p_gaart_des">Campo</param>
        /// <param name="p_gaartdes_des">Campo</param>
        /// <param name="p_pr_precio_ult_consumo">Campo</param>
        /// <param name="p_cantidad_ult_consumo">Campo</param>
        /// <param name="p_cantidad_total">Campo</param>
        /// <param name="p_ggalbtip_cod_ult_consumo">Campo</param>
        /// <param name="p_n_albaran_ult_consumo">Campo</param>
        /// <param name="p_f_ult_consumo">Campo</param>
        /// <param name="p_cantidadDisponible">Campo</param>
        /// <param name="p_disponibilidad">Campo</param>
        /// <param name="p_f_disponible">Campo</param>
        /// <param name="p_imagen">Campo</param>
        /// <param name="p_color">Campo</param>
        /// <param name="p_colorRGB">Campo</param>
        /// <param name="p_talla">Campo</param>
        /// <param name="p_clasifProd1">Campo</param>
        /// <param name="p_clasifProd2">Campo</param>
        /// <param name="p_clasifProd3">Campo</param>
        /// <param name="p_clasifProd4">Campo</param>
        /// <param name="p_clasifProd5">Campo</param>
        /// <param name="p_monedas_cod">Campo</param>
        /// <param name="p_monedas_des">Campo</param>
        /// <param name="p_monedas_iso">Campo</param>
        /// <param name="p_mes_mov">Campo</param>
        public ConsumosDameListaOkArticulo(string p_gaart_cod, string p_gaart_des, string p_gaartdes_des, decimal p_pr_precio_ult_consumo, decimal p_cantidad_ult_consumo, decimal p_cantidad_total, string p_ggalbtip_cod_ult_consumo, decimal p_n_albaran_ult_consumo, DateTime p_f_ult_consumo, decimal? p_cantidadDisponible, string p_disponibilidad, DateTime? p_f_disponible, string p_imagen, string p_color, string p_colorRGB, string p_talla, string p_clasifProd1, string p_clasifProd2, string p_clasifProd3, string p_clasifProd4, string p_clasifProd5, string p_monedas_cod, string p_monedas_des, string p_monedas_iso, int p_mes_mov)
        {
            // All 25 fields are assigned in declaration order. This model has the same shape as
            // ConsumosDameFichaOkArticulo, so a field added to one usually needs adding to the
            // other as well.
            Gaart_cod = p_gaart_cod;
            Gaart_des = p_gaart_des;
            Gaartdes_des = p_gaartdes_des;
            Pr_precio_ult_consumo = p_pr_precio_ult_consumo;
            Cantidad_ult_consumo = p_cantidad_ult_consumo;
            Cantidad_total = p_cantidad_total;
            Ggalbtip_cod_ult_consumo = p_ggalbtip_cod_ult_consumo;
            N_albaran_ult_consumo = p_n_albaran_ult_consumo;
            // F_ult_consumo is always set because it is non-nullable, and it is written through
            // ConversorDate.
            F_ult_consumo = p_f_ult_consumo;
            // CantidadDisponible and F_disponible are the only values here that can be null in the
            // response.
            CantidadDisponible = p_cantidadDisponible;
            Disponibilidad = p_disponibilidad;
            F_disponible = p_f_disponible;
            Imagen = p_imagen;
            Color = p_color;
            ColorRGB = p_colorRGB;
            Talla = p_talla;
            ClasifProd1 = p_clasifProd1;
            ClasifProd2 = p_clasifProd2;
            ClasifProd3 = p_clasifProd3;
            ClasifProd4 = p_clasifProd4;
            ClasifProd5 = p_clasifProd5;
            Monedas_cod = p_monedas_cod;
            Monedas_des = p_monedas_des;
            Monedas_iso = p_monedas_iso;
            Mes_mov = p_mes_mov;
        }
        #endregion Constructores

        #region conversores

        /// <summary>
        /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
        /// </summary>
        /// <param name="p_valor">Modelo devuelto por la operación ConsumosDameListaExtensiones en ok.</param>
        /// <returns>Modelo usado en el controlador.</returns>
        public static ConsumosDameListaOkArticulo AModeloDeRespuesta(IConsumosDameLista.Resultados.ResultadosArticulo p_valor)
        {
            // A null list item converts to null, not to an exception. Each argument is matched to
            // the constructor by position, so the order must follow the constructor signature
            // exactly.
            return p_valor == null ? null : new(p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Gaartdes_des, p_valor.Pr_precio_ult_consumo, p_valor.Cantidad_ult_consumo, p_valor.Cantidad_total, p_valor.Ggalbtip_cod_ult_consumo, p_valor.N_albaran_ult_consumo, p_valor.F_ult_consumo, p_valor.CantidadDisponible, p_valor.Disponibilidad, p_valor.F_disponible, p_valor.Imagen, p_valor.Color, p_valor.ColorRGB, p_valor.Talla, p_valor.ClasifProd1, p_valor.ClasifProd2, p_valor.ClasifProd3, p_valor.ClasifProd4, p_valor.ClasifProd5, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso, p_valor.Mes_mov);
        }

        /// <summary>
        /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
        /// </summary>
        /// <param name="p_valor">Modelo devuelto por la operación ConsumosDameListaExtensiones en ok.</param>
        /// <returns>Modelo usado en el controlador.</returns>
        public static ConsumosDameListaOkArticulo DeModeloDeCasoDeUso(IConsumosDameLista.Resultados.ResultadosArticulo p_valor)
        {
            // This delegates to AModeloDeRespuesta, so both names behave the same, null included.
            return AModeloDeRespuesta(p_valor);
        }

        #endregion conversores
    }
}
