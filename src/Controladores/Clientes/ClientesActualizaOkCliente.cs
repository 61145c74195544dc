/*
 * Defines the response shape returned for an updated client: init-only properties plus a nested
 * payment-condition type, filled from the use case's IClientesActualiza.Cliente record.
 * AModeloDeRespuesta copies each field one to one through named constructor arguments. It hands
 * the nested Rsoccondi value to Condicion.AModeloDeRespuesta, so a null source at either level
 * yields null rather than an object. DeModeloDeCasoDeUso only forwards to that conversion, no
 * state is shared, and each call builds a fresh object, so no call order matters.
 */
using System.Runtime.Serialization;
using Dalrazo.Api;
using Dalrazo.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// The contract name is set explicitly, so serializers that honour DataContract use this exact
    /// name whatever namespace the class sits in.
    /// </summary>
    [DataContract(Name = "ClientesActualizaOkCliente")]
    public class ClientesActualizaOkCliente
    {
        #region Propiedades

        /// <summary>
        /// The only non-nullable member: the constructor requires it, so every instance carries a
        /// client code, even though all other values may be null.
        /// </summary>
        public int                Ggclipr_cod             { get; init; }
        public string?            Ggclipr_nom             { get; init; }
        public string?            Rsocial_cod             { get; init; }
        public string?            Rsocial_nom             { get; init; }
        public string?            Nombre_registro         { get; init; }
        public string?            Ggestado_cod            { get; init; }
        public string?            Ggestado_des            { get; init; }
        public string?            Web                     { get; init; }
        /// <summary>
        /// Only System.Text.Json uses this attribute: it reads and writes this property through
        /// ConversorDate instead of its default DateTime handling.
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
        public DateTime?          F_ult_ope               { get; init; }
        /// <summary>
        /// From here on most values come as a code plus a text (…_cod with …_des or …_nom), copied
        /// side by side from the same use-case record; nothing here checks that the two in a pair
        /// agree.
        /// </summary>
        public string?            Ggmenvio_cod            { get; init; }
        public string?            Ggmenvio_des            { get; init; }
        public int?               Gvagente_cod            { get; init; }
        public string?            Gvagente_nom            { get; init; }
        public int?               Ggclipr_fac             { get; init; }
        public string?            Ggclipr_fac_nom         { get; init; }
        public string?            Monedas_cod             { get; init; }
        public string?            Monedas_des             { get; init; }
        public string?            Monedas_tarif_cod       { get; init; }
        public string?            Monedas_tarif_des       { get; init; }
        public string?            Monedas_tarif_iso       { get; init; }
        public string?            Idiomas_cod             { get; init; }
        public string?            Idiomas_des             { get; init; }
        public int?               Central_cod             { get; init; }
        public string?            Central_des             { get; init; }
        public string?            Emp_master              { get; init; }
        public string?            Emp_master_des          { get; init; }
        public string?            Rsocdir_cod             { get; init; }
        public string?            Rsocdir_nom             { get; init; }
        public string?            Dir                     { get; init; }
        public string?            Cod_postal              { get; init; }
        public string?            Poblac_cod              { get; init; }
        public string?            Poblac_nom              { get; init; }
        public string?            Provi_cod               { get; init; }
        public string?            Provi_nom               { get; init; }
        public string?            Paises_cod              { get; init; }
        public string?            Paises_nom              { get; init; }
        public string?            Telefonos               { get; init; }
        public string?            Email                   { get; init; }
        public string?            Telefax                 { get; init; }
        /// <summary>
        /// Rsoccondi_def is a plain string kept beside the structured Rsoccondi below; the two are
        /// copied independently, so either can be null while the other is set.
        /// </summary>
        public string?            Rsoccondi_def           { get; init; }
        /// <summary>
        /// Null whenever the source record had no condition, because the nested converter maps null
        /// to null.
        /// </summary>
        public Condicion?         Rsoccondi               { get; init; }

        #endregion Propiedades

        /// <summary>
        /// Positional constructor that assigns each argument to the property of the same name with
        /// no validation, trimming or defaults; the DataAnnotations on the nested type are checked
        /// only if a caller runs validation.
        /// </summary>
        public ClientesActualizaOkCliente(
            int       p_ggclipr_cod,
            string?   p_ggclipr_nom,
            string?   p_rsocial_cod,
            string?   p_rsocial_nom,
            string?   p_nombre_registro,
            string?   p_ggestado_cod,
            string?   p_ggestado_des,
            string?   p_web,
            DateTime? p_f_ult_ope,
            string?   p_ggmenvio_cod,
            string?   p_ggmenvio_des,
            int?      p_gvagente_cod,
            string?   p_gvagente_nom,
            int?      p_ggclipr_fac,
            string?   p_ggclipr_fac_nom,
            string?   p_monedas_cod,
            string?   p_monedas_des,
            string?   p_monedas_tarif_cod,
            string?   p_monedas_tarif_des,
            string?   p_monedas_tarif_iso,
            string?   p_idiomas_cod,
            string?   p_idiomas_des,
            int?      p_central_cod,
            string?   p_central_des,
            string?   p_emp_master,
            string?   p_emp_master_des,
            string?   p_rsocdir_cod,
            string?   p_rsocdir_nom,
            string?   p_dir,
            string?   p_cod_postal,
            string?   p_poblac_cod,
            string?   p_poblac_nom,
            string?   p_provi_cod,
            string?   p_provi_nom,
            string?   p_paises_cod,
            string?   p_paises_nom,
            string?   p_telefonos,
            string?   p_email,
            string?   p_telefax,
            string?   p_rsoccondi_def,
            Condicion? p_rsoccondi
        )
        {
            Ggclipr_cod          = p_ggclipr_cod;
            Ggclipr_nom          = p_ggclipr_nom;
            Rsocial_cod          = p_rsocial_cod;
            Rsocial_nom          = p_rsocial_nom;
            Nombre_registro      = p_nombre_registro;
            Ggestado_cod         = p_ggestado_cod;
            Ggestado_des         = p_ggestado_des;
            Web                  = p_web;
            F_ult_ope            = p_f_ult_ope;
            Ggmenvio_cod         = p_ggmenvio_cod;
            Ggmenvio_des         = p_ggmenvio_des;
            Gvagente_cod         = p_gvagente_cod;
            Gvagente_nom         = p_gvagente_nom;
            Ggclipr_fac          = p_ggclipr_fac;
            Ggclipr_fac_nom      = p_ggclipr_fac_nom;
            Monedas_cod          = p_monedas_cod;
            Monedas_des          = p_monedas_des;
            Monedas_tarif_cod    = p_monedas_tarif_cod;
            Monedas_tarif_des    = p_monedas_tarif_des;
            Monedas_tarif_iso    = p_monedas_tarif_iso;
            Idiomas_cod          = p_idiomas_cod;
            Idiomas_des          = p_idiomas_des;
            Central_cod          = p_central_cod;
            Central_des          = p_central_des;
            Emp_master           = p_emp_master;
            Emp_master_des       = p_emp_master_des;
            Rsocdir_cod          = p_rsocdir_cod;
            Rsocdir_nom          = p_rsocdir_nom;
            Dir                  = p_dir;
            Cod_postal           = p_cod_postal;
            Poblac_cod           = p_poblac_cod;
            Poblac_nom           = p_poblac_nom;
            Provi_cod            = p_provi_cod;
            Provi_nom            = p_provi_nom;
            Paises_cod           = p_paises_cod;
            Paises_nom           = p_paises_nom;
            Telefonos            = p_telefonos;
            Email                = p_email;
            Telefax              = p_telefax;
            Rsoccondi_def        = p_rsoccondi_def;
            // Receives an already converted nested object; conversion from the use-case type
            // happens in AModeloDeRespuesta, not here.
            Rsoccondi            = p_rsoccondi;
        }

        #region Conversores de modelo

        /// <summary>
        /// Maps the use-case client to this response type. Every source field goes to its named
        /// parameter, so adding a field means changing the property list, the constructor and this
        /// call together; because no parameter has a default, leaving one out fails to compile.
        /// </summary>
        public static ClientesActualizaOkCliente? AModeloDeRespuesta
        (
            Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesActualiza.Cliente? p_valor
        )
        {
            // A null input short-circuits to null, so callers get null rather than an empty object
            // and must handle it.
            if (p_valor != null)
            {
                // The last argument converts the nested condition through
                // Condicion.AModeloDeRespuesta, so a client without a condition still maps and
                // simply gets Rsoccondi = null.
                return new ClientesActualizaOkCliente
                (
                    p_ggclipr_cod:         p_valor.Ggclipr_cod,
                    p_ggclipr_nom:         p_valor.Ggclipr_nom,
                    p_rsocial_cod:         p_valor.Rsocial_cod,
                    p_rsocial_nom:         p_valor.Rsocial_nom,
                    p_nombre_registro:     p_valor.Nombre_registro,
                    p_ggestado_cod:        p_valor.Ggestado_cod,
                    p_ggestado_des:        p_valor.Ggestado_des,
                    p_web:                 p_valor.Web,
                    p_f_ult_ope:           p_valor.F_ult_ope,
                    p_ggmenvio_cod:        p_valor.Ggmenvio_cod,
                    p_ggmenvio_des:        p_valor.Ggmenvio_des,
                    p_gvagente_cod:        p_valor.Gvagente_cod,
                    p_gvagente_nom:        p_valor.Gvagente_nom,
                    p_ggclipr_fac:         p_valor.Ggclipr_fac,
                    p_ggclipr_fac_nom:     p_valor.Ggclipr_fac_nom,
                    p_monedas_cod:         p_valor.Monedas_cod,
                    p_monedas_des:         p_valor.Monedas_des,
                    p_monedas_tarif_cod:   p_valor.Monedas_tarif_cod,
                    p_monedas_tarif_des:   p_valor.Monedas_tarif_des,
                    p_monedas_tarif_iso:   p_valor.Monedas_tarif_iso,
                    p_idiomas_cod:         p_valor.Idiomas_cod,
                    p_idiomas_des:         p_valor.Idiomas_des,
                    p_central_cod:         p_valor.Central_cod,
                    p_central_des:         p_valor.Central_des,
                    p_emp_master:          p_valor.Emp_master,
                    p_emp_master_des:      p_valor.Emp_master_des,
                    p_rsocdir_cod:         p_valor.Rsocdir_cod,
                    p_rsocdir_nom:         p_valor.Rsocdir_nom,
                    p_dir:                 p_valor.Dir,
                    p_cod_postal:          p_valor.Cod_postal,
                    p_poblac_cod:          p_valor.Poblac_cod,
                    p_poblac_nom:          p_valor.Poblac_nom,
                    p_provi_cod:           p_valor.Provi_cod,
                    p_provi_nom:           p_valor.Provi_nom,
                    p_paises_cod:          p_valor.Paises_cod,
                    p_paises_nom:          p_valor.Paises_nom,
                    p_telefonos:           p_valor.Telefonos,
                    p_email:               p_valor.Email,
                    p_telefax:             p_valor.Telefax,
                    p_rsoccondi_def:       p_valor.Rsoccondi_def,
                    p_rsoccondi:           Condicion.AModeloDeRespuesta(p_valor.Rsoccondi)
                );
            }
            // Reached only when p_valor is null.
            return null;
        }

        /// <summary>
        /// Forwards straight to AModeloDeRespuesta, so both names always give identical results.
        /// </summary>
        public static ClientesActualizaOkCliente? DeModeloDeCasoDeUso
        (
            Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesActualiza.Cliente? p_valor
        )
        {
            return AModeloDeRespuesta(p_valor);
        }

        #endregion

        #region Internos

        /// <summary>
        /// Nested response type for the payment condition; its contract name is prefixed with the
        /// outer type so it is not exposed under the bare name Condicion.
        /// </summary>
        [DataContract(Name = "ClientesActualizaOkClienteCondicion")]
        public class Condicion
        {
            #region Propiedades

            public string?            Descrip                 { get; init; }
            public string?            Fpago_cod               { get; init; }
            public string?            Fpago_des               { get; init; }
            /// <summary>
            /// Range(1, 30) accepts payment days 1 to 30 inclusive when DataAnnotations validation
            /// runs, so 15 passes and 31 fails; Range does not reject null, so unset days pass, and
            /// the constructor itself enforces nothing.
            /// </summary>
            [System.ComponentModel.DataAnnotations.Range(1, 30)]
            public int?               Diapag1                 { get; init; }
            [System.ComponentModel.DataAnnotations.Range(1, 30)]
            public int?               Diapag2                 { get; init; }
            [System.ComponentModel.DataAnnotations.Range(1, 30)]
            public int?               Diapag3                 { get; init; }
            [System.ComponentModel.DataAnnotations.Range(1, 30)]
            public int?               Diapag4                 { get; init; }
            /// <summary>
            /// A string, not a bool; it is copied unchanged with no check on its content.
            /// </summary>
            public string?            Fin_mes_sn              { get; init; }

            #endregion Propiedades

            /// <summary>
            /// Assigns all eight arguments directly, so an out-of-range day such as 0 is stored as
            /// given.
            /// </summary>
            public Condicion
            (
                string?   p_descrip,
                string?   p_fpago_cod,
                string?   p_fpago_des,
                int?      p_diapag1,
                int?      p_diapag2,
                int?      p_diapag3,
                int?      p_diapag4,
                string?    p_fin_mes_sn
            )
            {
                Descrip              = p_descrip;
                Fpago_cod            = p_fpago_cod;
                Fpago_des            = p_fpago_des;
                Diapag1              = p_diapag1;
                Diapag2              = p_diapag2;
                Diapag3              = p_diapag3;
                Diapag4              = p_diapag4;
                Fin_mes_sn           = p_fin_mes_sn;
            }

            #region Conversores de modelo

            /// <summary>
            /// Converts the use-case condition the same way as the outer class: null gives null,
            /// otherwise a field-by-field copy by named arguments. The outer AModeloDeRespuesta
            /// calls this for Rsoccondi.
            /// </summary>
            public static ClientesActualizaOkCliente.Condicion? AModeloDeRespuesta
            (
                Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesActualiza.Cliente.Condicion? p_valor
            )
            {
                if (p_valor != null)
                {
                    return new ClientesActualizaOkCliente.Condicion
                    (
                        p_descrip:        p_valor.Descrip,
                        p_fpago_cod:      p_valor.Fpago_cod,
                        p_fpago_des:      p_valor.Fpago_des,
                        p_diapag1:        p_valor.Diapag1,
                        p_diapag2:        p_valor.Diapag2,
                        p_diapag3:        p_valor.Diapag3,
                        p_diapag4:        p_valor.Diapag4,
                        p_fin_mes_sn:     p_valor.Fin_mes_sn
                    );
                }
                return null;
            }

            /// <summary>
            /// Forwards to AModeloDeRespuesta, mirroring the outer class's pair of converters.
            /// </summary>
            public static ClientesActualizaOkCliente.Condicion? DeModeloDeCasoDeUso
            (
                Api.Abstracciones.B2B.CasosDeUso.Clientes.IClientesActualiza.Cliente.Condicion? p_valor
            )
            {
                return AModeloDeRespuesta(p_valor);
            }

            #endregion
        }

        #endregion
    }

}
