namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.Jsons.Conversores;

    /// <summary>
    /// Formato de la imagen.
    /// </summary>
    public class ConsumosDameFichaFormatoImagenExtensiones
    {
        /// <summary>
        /// Pasa un valor del enumerado a su correspondiente de la lógica de negocio de esta API.
        /// </summary>
        /// <param name="p_valor">Valor del enumerado.</param>
        /// <returns>Valor de la lógica de negocio de esta API.</returns>
        /// <exception cref="ParametrosIncorrectosException">No existe en la lógica de negocio de esta API un valor equivalente al recibido.</exception>
        public static IConsumosDameFicha.FormatoImagen AModeloDeCasoDeUso(ConsumosDameFichaFormatoImagen p_valor)
        {
            // Every enum value needs its own case here. Any value without a case, including a
            // number cast into the enum that has no declared member, falls through to the default
            // and is rejected as ParametrosIncorrectosException, not passed on to the use case.
            switch (p_valor)
            {
                // L maps to the member of the same name in the use-case enum. The mapping goes by
                // name, never by numeric value, so the two enums may declare their members in a
                // different order.
                case ConsumosDameFichaFormatoImagen.L:
                    return IConsumosDameFicha.FormatoImagen.L;
                // F maps to the member of the same name in the use-case enum. If a third image
                // format is added to either enum, a case has to be added here and in the nullable
                // overload below.
                case ConsumosDameFichaFormatoImagen.F:
                    return IConsumosDameFicha.FormatoImagen.F;
                // Reaching the default means the request carried a format that has no counterpart
                // in the business logic. The caller then gets a parameter error rather than a
                // silent fallback to L or F.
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
        public static IConsumosDameFicha.FormatoImagen? AModeloDeCasoDeUso(ConsumosDameFichaFormatoImagen? p_valor)
        {
            // A missing format is not an error in this overload. Null goes through as null, and
            // only a non-null value that isn't L or F throws.
            if (p_valor == null) return null;
            // The cases below must stay in step with the non-nullable overload above, because the
            // two methods carry separate copies of the same mapping.
            switch (p_valor.Value)
            {
                case ConsumosDameFichaFormatoImagen.L:
                    return IConsumosDameFicha.FormatoImagen.L;
                case ConsumosDameFichaFormatoImagen.F:
                    return IConsumosDameFicha.FormatoImagen.F;
                default:
                    // This gives the same parameter error as the non-nullable overload, so both
                    // entry points reject an unknown format the same way.
                    throw new ParametrosIncorrectosException();
            }
        }
    }

    /// <summary>
    /// <para>Módulo B2B, servicio Clientes.</para>
    /// <para>Caso de uso Consumos.Dame.ficha.</para>
    /// </summary>
    public static class ConsumosDameFichaExtensiones
    {
        #region Métodos

        /// <summary>
        /// <para>Módulo B2B, servicio Clientes.</para>
        /// <para>Caso de uso Consumos.Dame.ficha.</para>
        /// </summary>
        /// <param name="p_casoDeUso">Lógica de negocio de esta API que se usará para realizar la operación.</param>
        /// <param name="p_empgrupo_cod">Grupo empresarial.</param>
        /// <param name="p_emp_cod">Empresa.</param>
        /// <param name="p_ggclipr_cod">Cód.cliente en nuestro B2B.</param>
        /// <param name="p_f_consumo_des">Fecha del albarán de la última venta de cada artículo desde.</param>
        /// <param name="p_f_consumo_has">Fecha del albarán de la última venta de cada artículo hasta.</param>
        /// <param name="p_gaart_cod">Cod.artículo.</param>
        /// <param name="p_formatoImagen">Formato de la imagen del artículo.</param>
        /// <returns>Información devuelta por la lógica de negocio.</returns>
        /// <exception cref="ParametrosIncorrectosException">Error en los parámetros recibidos.</exception>
        public static IConsumosDameFicha.Articulo Ejecuta(this IConsumosDameFicha p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime? p_f_consumo_des, DateTime? p_f_consumo_has, string p_gaart_cod, ConsumosDameFichaFormatoImagen p_formatoImagen)
        {
            // The image format is converted before the use case is called. An unmapped value
            // therefore throws ParametrosIncorrectosException before the business logic runs. The
            // dates may be null and go through unchanged, as do the other arguments.
            return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_f_consumo_des, p_f_consumo_has, p_gaart_cod, ConsumosDameFichaFormatoImagenExtensiones.AModeloDeCasoDeUso(p_formatoImagen));
        }

        #endregion Métodos
    }

    /// <summary>
    /// Modelo devuelto por la operación Ejecuta de ConsumosDameFichaExtensiones en ok.
    /// </summary>
    [DataContract(Name = "ConsumosDameFichaOkArticulo")]
    public class ConsumosDameFichaOkArticulo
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
        public ConsumosDameFichaOkArticulo(string p_gaart_cod, string p_gaart_des, string p_gaartdes_des, decimal p_pr_precio_ult_consumo, decimal p_cantidad_ult_consumo, decimal p_cantidad_total, string p_ggalbtip_cod_ult_consumo, decimal p_n_albaran_ult_consumo, DateTime p_f_ult_consumo, decimal? p_cantidadDisponible, string p_disponibilidad, DateTime? p_f_disponible, string p_imagen, string p_color, string p_colorRGB, string p_talla, string p_clasifProd1, string p_clasifProd2, string p_clasifProd3, string p_clasifProd4, string p_clasifProd5, string p_monedas_cod, string p_monedas_des, string p_monedas_iso, int p_mes_mov)
        {
            // The constructor copies all 25 values one by one in declaration order. A field added
            // to the business model needs a new parameter here, a matching assignment, and an
            // extra argument in AModeloDeRespuesta.
            Gaart_cod = p_gaart_cod;
            Gaart_des = p_gaart_des;
            Gaartdes_des = p_gaartdes_des;
            Pr_precio_ult_consumo = p_pr_precio_ult_consumo;
            Cantidad_ult_consumo = p_cantidad_ult_consumo;
            Cantidad_total = p_cantidad_total;
            Ggalbtip_cod_ult_consumo = p_ggalbtip_cod_ult_consumo;
            N_albaran_ult_consumo = p_n_albaran_ult_consumo;
            // F_ult_consumo is a non-nullable DateTime, so it always has a value. On output
            // ConversorDate writes it, not the default System.Text.Json date format.
            F_ult_consumo = p_f_ult_consumo;
            // CantidadDisponible and F_disponible are the only nullable values in this model, so
            // an article may come back without an available quantity or an availability date.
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
        /// <param name="p_valor">Modelo devuelto por la operación ConsumosDameFichaExtensiones en ok.</param>
        /// <returns>Modelo usado en el controlador.</returns>
        public static ConsumosDameFichaOkArticulo AModeloDeRespuesta(IConsumosDameFicha.Articulo p_valor)
        {
            // A null business result gives a null response model, not an exception. The arguments
            // are positional and must follow the constructor's parameter order. Several of them
            // share a type, so swapping two strings or two decimals still compiles.
            return p_valor == null ? null : new(p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Gaartdes_des, p_valor.Pr_precio_ult_consumo, p_valor.Cantidad_ult_consumo, p_valor.Cantidad_total, p_valor.Ggalbtip_cod_ult_consumo, p_valor.N_albaran_ult_consumo, p_valor.F_ult_consumo, p_valor.CantidadDisponible, p_valor.Disponibilidad, p_valor.F_disponible, p_valor.Imagen, p_valor.Color, p_valor.ColorRGB, p_valor.Talla, p_valor.ClasifProd1, p_valor.ClasifProd2, p_valor.ClasifProd3, p_valor.ClasifProd4, p_valor.ClasifProd5, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso, p_valor.Mes_mov);
        }

        /// <summary>
        /// Convierte un modelo de datos devuelto por la lógica de negocio al modelo adecuado para que pueda ser usado en el controlador.
        /// </summary>
        /// <param name="p_valor">Modelo devuelto por la operación ConsumosDameFichaExtensiones en ok.</param>
        /// <returns>Modelo usado en el controlador.</returns>
        public static ConsumosDameFichaOkArticulo DeModeloDeCasoDeUso(IConsumosDameFicha.Articulo p_valor)
        {
            // This is another name for AModeloDeRespuesta, with the same null handling and the
            // same result.
            return AModeloDeRespuesta(p_valor);
        }

        #endregion conversores
    }
}
