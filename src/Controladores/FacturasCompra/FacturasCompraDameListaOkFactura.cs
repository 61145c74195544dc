/*
 * Builds the API response for one purchase invoice from the IFacturasCompraDameLista.Factura model
 * of the list use case. It has the same members and the same conversion steps as the detail-view
 * model, but its own types and DataContract names. AModeloDeRespuesta copies the scalar values
 * through the constructor and converts the two S/N flags through nested helper classes; an
 * out-of-range value throws ParametrosIncorrectosException. It also converts the billing address
 * through Direccion.AModeloDeRespuesta. A null invoice or a null address maps to null.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;
using System.Text.Json.Serialization;
using Dalrazo.Jsons.Conversores;
using Dalrazo.CasosDeUso.Excepciones;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasCompra
{
    /// <summary>
    /// Response item for the purchase invoice list, with init-only members. Required on N_factura,
    /// Ggclipr_cod and F_factura never fails, since int and DateTime cannot be null. In practice,
    /// Required applies only to Factutipo_cod and Rsocial_cod.
    /// </summary>
    [DataContract(Name = "FacturasCompraDameListaOkFactura")]
    public class FacturasCompraDameListaOkFactura
    {
        [Required]
        public string Factutipo_cod { get; init; }
        public string Factutipo_des { get; init; }
        [Required]
        public int N_factura { get; init; }
        [Required]
        public int Ggclipr_cod { get; init; } 
        public string Ggclipr_nom { get; init; }
        public string S_factura { get; init; }
        [Required]
        [JsonConverter(typeof(ConversorDate))]
        public DateTime F_factura { get; init; }
        [Required]
        public string Rsocial_cod { get; init; }
        public string Rsocial_nom { get; init; }
        public string Monedas_cod { get; init; }
        public string Monedas_des { get; init; }
        public decimal Importe_lineas { get; init; }
        public decimal Importe_dto { get; init; }
        public decimal Importe_impu { get; init; }
        public decimal Importe_total { get; init; }
        public decimal Importe_pdte { get; init; }
        /// <summary>
        /// Nullable flag: the nullable HistoricaExtensions overload maps a null source to null
        /// here.
        /// </summary>
        public Historica? Hist_sn { get; init; }
        public string Fpago_cod { get; init; }
        public string Fpago_des { get; init; }
        public string Tefect_cod { get; init; }
        public string Tefect_des { get; init; }
        /// <summary>
        /// Non-nullable, so only the non-nullable converter overload fits. The value is S or N, or
        /// the mapping throws first.
        /// </summary>
        public FacturaContabilizada Contabilizada { get; init; }

        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_prox_vcto { get; init; }
        /// <summary>
        /// The next-due date and amount are passed through unchanged, nulls included.
        /// </summary>
        public decimal? Importe_prox_vcto { get; init; }
        /// <summary>
        /// Holds null when the list item carries no billing address.
        /// </summary>
        public Direccion Direccion_fac { get; init; }
        public decimal Importe_rec { get; init; }
        public string Monedas_iso { get; init; }

        /// <summary>
        /// Plain assignment of each argument to its property, with no validation. The nested
        /// Direccion is kept by reference. Any parameter added here must also be supplied by name
        /// in AModeloDeRespuesta.
        /// </summary>
        public FacturasCompraDameListaOkFactura(
            string p_factutipo_cod,
            string p_factutipo_des,
            int p_n_factura,
            int p_ggclipr_cod,
            string p_ggclipr_nom,
            string p_s_factura,
            DateTime p_f_factura,
            string p_rsocial_cod,
            string p_rsocial_nom,
            string p_monedas_cod,
            string p_monedas_des,
            decimal p_importe_lineas,
            decimal p_importe_dto,
            decimal p_importe_impu,
            decimal p_importe_total,
            decimal p_importe_pdte,
            Historica? p_hist_sn,
            string p_fpago_cod,
            string p_fpago_des,
            string p_tefect_cod,
            string p_tefect_des,
            FacturaContabilizada p_contabilizada,
            DateTime? p_f_prox_vcto,
            decimal? p_importe_prox_vcto,
            Direccion p_direccion_fac,
            decimal p_importe_rec,
            string p_monedas_iso
            )
        {
            Factutipo_cod = p_factutipo_cod;
            Factutipo_des = p_factutipo_des;
            N_factura = p_n_factura;
            Ggclipr_cod = p_ggclipr_cod;
            Ggclipr_nom = p_ggclipr_nom;
            S_factura = p_s_factura;
            F_factura = p_f_factura;
            Rsocial_cod = p_rsocial_cod;
            Rsocial_nom = p_rsocial_nom;
            Monedas_cod = p_monedas_cod;
            Monedas_des = p_monedas_des;
            Importe_lineas = p_importe_lineas;
            Importe_dto = p_importe_dto;
            Importe_impu = p_importe_impu;
            Importe_total = p_importe_total;
            Importe_pdte = p_importe_pdte;
            Hist_sn = p_hist_sn;
            Fpago_cod = p_fpago_cod;
            Fpago_des = p_fpago_des;
            Tefect_cod = p_tefect_cod;
            Tefect_des = p_tefect_des;
            Contabilizada = p_contabilizada;
            F_prox_vcto = p_f_prox_vcto;
            Importe_prox_vcto = p_importe_prox_vcto;
            Direccion_fac = p_direccion_fac;
            Importe_rec = p_importe_rec;
            Monedas_iso = p_monedas_iso;
        }

        /// <summary>
        /// A null item gives null. Otherwise both flag conversions and the address conversion run
        /// as arguments, before the object is built. For example, Hist_sn = S with Direccion_fac =
        /// null yields Historica.S and a null Direccion_fac. An unknown Contabilizada value throws,
        /// and no partial item is returned.
        /// </summary>
        public static FacturasCompraDameListaOkFactura AModeloDeRespuesta(IFacturasCompraDameLista.Factura p_valor)
        {
            if (p_valor != null) return new FacturasCompraDameListaOkFactura(
                p_factutipo_cod: p_valor.Factutipo_cod,
                p_factutipo_des: p_valor.Factutipo_des,
                p_n_factura: p_valor.N_factura,
                p_ggclipr_cod: p_valor.Ggclipr_cod,
                p_ggclipr_nom: p_valor.Ggclipr_nom,
                p_s_factura: p_valor.S_factura,
                p_f_factura: p_valor.F_factura,
                p_rsocial_cod: p_valor.Rsocial_cod,
                p_rsocial_nom: p_valor.Rsocial_nom,
                p_monedas_cod: p_valor.Monedas_cod,
                p_monedas_des: p_valor.Monedas_des,
                p_importe_lineas: p_valor.Importe_lineas,
                p_importe_dto: p_valor.Importe_dto,
                p_importe_impu: p_valor.Importe_impu,
                p_importe_total: p_valor.Importe_total,
                p_importe_pdte: p_valor.Importe_pdte,
                p_hist_sn: HistoricaExtensiones.AModeloDeRespuesta(p_valor.Hist_sn),
                p_fpago_cod: p_valor.Fpago_cod,
                p_fpago_des: p_valor.Fpago_des,
                p_tefect_cod: p_valor.Tefect_cod,
                p_tefect_des: p_valor.Tefect_des,
                p_contabilizada: FacturaContabilizadaExtensiones.AModeloDeRespuesta(p_valor.Contabilizada),
                p_f_prox_vcto: p_valor.F_prox_vcto,
                p_importe_prox_vcto: p_valor.Importe_prox_vcto,
                p_direccion_fac: Direccion.AModeloDeRespuesta(p_valor.Direccion_fac),
                p_importe_rec: p_valor.Importe_rec,
                p_monedas_iso: p_valor.Monedas_iso
                ); ;
            // Reached only for a null p_valor.
            return null;
        }

        /// <summary>
        /// Same result as AModeloDeRespuesta, which it calls directly.
        /// </summary>
        public static FacturasCompraDameListaOkFactura DeModeloDeCasoDeUso(IFacturasCompraDameLista.Factura p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }


        /// <summary>
        /// Converts the list use case's Historica values to this model's enum by name. Each
        /// overload has its own switch, so a new member must be added to both. The methods are
        /// plain static calls, not extension methods.
        /// </summary>
        public static class HistoricaExtensiones
        {
            public static Historica AModeloDeRespuesta(IFacturasCompraDameLista.Factura.Historica p_valor)
            {
                switch(p_valor)
                {
                    case IFacturasCompraDameLista.Factura.Historica.S:
                        return Historica.S;
                    case IFacturasCompraDameLista.Factura.Historica.N:
                        return Historica.N;
                    default:
                        // Hit by any value other than S or N, which ends the mapping with
                        // ParametrosIncorrectosException.
                        throw new ParametrosIncorrectosException();
                }
            }

            /// <summary>
            /// Picked for Historica? arguments. The early return keeps null from reaching the
            /// switch, so null never throws.
            /// </summary>
            public static Historica? AModeloDeRespuesta(IFacturasCompraDameLista.Factura.Historica? p_valor)
            {
                if (p_valor == null) return null;
                switch (p_valor.Value)
                {
                    case IFacturasCompraDameLista.Factura.Historica.S:
                        return Historica.S;
                    case IFacturasCompraDameLista.Factura.Historica.N:
                        return Historica.N;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            }
        }


        /// <summary>
        /// Maps the accounting flag with the same S/N cases. AModeloDeRespuesta passes a
        /// non-nullable value, so it uses the first overload.
        /// </summary>
        public static class FacturaContabilizadaExtensiones
        {
            public static FacturaContabilizada AModeloDeRespuesta(IFacturasCompraDameLista.Factura.FacturaContabilizada p_valor)
            {
                switch (p_valor)
                {
                    case IFacturasCompraDameLista.Factura.FacturaContabilizada.S:
                        return FacturaContabilizada.S;
                    case IFacturasCompraDameLista.Factura.FacturaContabilizada.N:
                        return FacturaContabilizada.N;
                    default:
                        // Any value outside S and N ends up here and aborts the item's mapping.
                        throw new ParametrosIncorrectosException();
                }
            }

            /// <summary>
            /// Null stays null; other values are handled as in the overload above.
            /// </summary>
            public static FacturaContabilizada? AModeloDeRespuesta(IFacturasCompraDameLista.Factura.FacturaContabilizada? p_valor)
            {
                if (p_valor == null) return null;
                switch (p_valor.Value)
                {
                    case IFacturasCompraDameLista.Factura.FacturaContabilizada.S:
                        return FacturaContabilizada.S;
                    case IFacturasCompraDameLista.Factura.FacturaContabilizada.N:
                        return FacturaContabilizada.N;
                    default:
                        throw new ParametrosIncorrectosException();
                }
            }
        }
        /// <summary>
        /// Written to JSON as its EnumMember text ("S" or "N") by JsonStringEnumMemberConverter,
        /// not as a number.
        /// </summary>
        [DataContract(Name = "FacturasCompraDameListaOkFacturaHistorica")]
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        public enum Historica
        {
            [EnumMember(Value = "S")]
            S,
            [EnumMember(Value = "N")]
            N,
        }
        /// <summary>
        /// Same string serialization as Historica, under its own DataContract name.
        /// </summary>
        [DataContract(Name = "FacturasCompraDameListaOkFacturaFacturaContabilizada")]
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        public enum FacturaContabilizada
        {
            [EnumMember(Value = "S")]
            S,
            [EnumMember(Value = "N")]
            N,
        }
        /// <summary>
        /// Address part of the list response. It is built only through the constructor, and its
        /// properties cannot change afterwards.
        /// </summary>
        [DataContract(Name = "FacturasCompraDameListaOkFacturaDireccion")]
        public class Direccion
        {
            public string Rsocdir_cod { get; init; }
            public string Rsocdir_nom { get; init; }
            public string Dir { get; init; }
            public string Cod_postal { get; init; }
            public string Poblac_cod { get; init; }
            public string Poblac_nom { get; init; }
            public string Provi_cod { get; init; }
            public string Provi_nom { get; init; }
            public string Paises_cod { get; init; }
            public string Paises_nom { get; init; }
            public string Telefono { get; init; }
            /// <summary>
            /// Validation applies only where a validator inspects this model, and null is accepted.
            /// </summary>
            [EmailAddress]
            public string Email { get; init; }
            public string Telefax { get; init; }

            public Direccion(
                string p_rsocdir_cod,
                string p_rsocdir_nom,
                string p_dir,
                string p_cod_postal,
                string p_poblac_cod,
                string p_poblac_nom,
                string p_provi_cod,
                string p_provi_nom,
                string p_paises_cod,
                string p_paises_nom,
                string p_telefono,
                string p_email,
                string p_telefax
                )
            {
                Rsocdir_cod = p_rsocdir_cod;
                Rsocdir_nom = p_rsocdir_nom;
                Dir = p_dir;
                Cod_postal = p_cod_postal;
                Poblac_cod = p_poblac_cod;
                Poblac_nom = p_poblac_nom;
                Provi_cod = p_provi_cod;
                Provi_nom = p_provi_nom;
                Paises_cod = p_paises_cod;
                Paises_nom = p_paises_nom;
                Telefono = p_telefono;
                Email = p_email;
                Telefax = p_telefax;
            }

            /// <summary>
            /// Returns null for null input. Email is converted with ?.ToString(), so a missing
            /// e-mail stays null; every other member is copied directly.
            /// </summary>
            public static Direccion AModeloDeRespuesta(IFacturasCompraDameLista.Factura.Direccion p_valor)
            {
                if (p_valor != null) return new Direccion(
                    p_rsocdir_cod: p_valor.Rsocdir_cod,
                    p_rsocdir_nom: p_valor.Rsocdir_nom,
                    p_dir: p_valor.Dir,
                    p_cod_postal: p_valor.Cod_postal,
                    p_poblac_cod: p_valor.Poblac_cod,
                    p_poblac_nom: p_valor.Poblac_nom,
                    p_provi_cod: p_valor.Provi_cod,
                    p_provi_nom: p_valor.Provi_nom,
                    p_paises_cod: p_valor.Paises_cod,
                    p_paises_nom: p_valor.Paises_nom,
                    p_telefono: p_valor.Telefono,
                    p_email: p_valor.Email?.ToString(),
                    p_telefax: p_valor.Telefax
                    );
                return null;
            }

            /// <summary>
            /// Delegates to AModeloDeRespuesta and returns exactly its result.
            /// </summary>
            public static Direccion DeModeloDeCasoDeUso(IFacturasCompraDameLista.Factura.Direccion p_valor)
            {
                return AModeloDeRespuesta(p_valor);
            }
        }
    }
}
