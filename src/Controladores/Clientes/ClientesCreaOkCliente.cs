/*
 * Turns the client returned by the IClientesCrea use case into an immutable API response object,
 * with a nested Condicion type that is converted the same way. AModeloDeRespuesta, or its alias
 * DeModeloDeCasoDeUso, checks the source for null, passes each source value by position to the
 * constructor and hands the source's Rsoccondi to Condicion.AModeloDeRespuesta. Every property is
 * init-only, so ordinary code cannot change a value once the object is built. F_ult_ope is written
 * to JSON through ConversorDate, and the four Diapag properties carry a 1 to 30 range for
 * DataAnnotations validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

/// <summary>
/// Modelo de cliente.
/// </summary>
[DataContract(Name = nameof(ClientesCreaOkCliente))]
public class ClientesCreaOkCliente
{
    /// <summary>
    /// This is the only numeric property that is not nullable, so the response carries a number
    /// here even when the other codes are null.
    /// </summary>
    public Int32 Ggclipr_cod { get; init; }
    public String Ggclipr_nom { get; init; }
    public String Rsocial_cod { get; init; }
    public String Rsocial_nom { get; init; }
    public String Nombre_registro { get; init; }
    public String Ggestado_cod { get; init; }
    public String Ggestado_des { get; init; }
    public String Web { get; init; }
    /// <summary>
    /// System.Text.Json uses ConversorDate instead of its default DateTime handling for this
    /// property, so ConversorDate decides the output format. If the property type changes, the
    /// converter must change with it.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_ult_ope { get; init; }
    public String Ggmenvio_cod { get; init; }
    public String Ggmenvio_des { get; init; }
    /// <summary>
    /// Null from the use-case model is copied as is, so the response can hold null here. It is not
    /// replaced by zero.
    /// </summary>
    public Int32? Gvagente_cod { get; init; }
    public String Gvagente_nom { get; init; }
    public Int32? Ggclipr_fac { get; init; }
    public String Ggclipr_fac_nom { get; init; }
    public String Monedas_cod { get; init; }
    public String Monedas_des { get; init; }
    public String Monedas_tarif_cod { get; init; }
    public String Monedas_tarif_des { get; init; }
    public String Monedas_tarif_iso { get; init; }
    public String Idiomas_cod { get; init; }
    public String Idiomas_des { get; init; }
    public Int32? Central_cod { get; init; }
    public String Central_des { get; init; }
    public String Emp_master { get; init; }
    public String Emp_master_des { get; init; }
    public String Rsocdir_cod { get; init; }
    public String Rsocdir_nom { get; init; }
    public String Dir { get; init; }
    public String Cod_postal { get; init; }
    public String Poblac_cod { get; init; }
    public String Poblac_nom { get; init; }
    public String Provi_cod { get; init; }
    public String Provi_nom { get; init; }
    public String Paises_cod { get; init; }
    public String Paises_nom { get; init; }
    public String Telefonos { get; init; }
    public String Email { get; init; }
    public String Telefax { get; init; }
    /// <summary>
    /// Rsoccondi_def is copied as a plain string, separately from Rsoccondi, so it keeps its value
    /// even when the nested condition comes out null.
    /// </summary>
    public String Rsoccondi_def { get; init; }
    public Condicion Rsoccondi { get; init; }


    /// <summary>
    /// Assigns each parameter to its property one to one, with no checks or defaults. The parameter
    /// order must match the positional call in AModeloDeRespuesta. Many neighbouring parameters are
    /// String, so swapping two of them would still compile but would put values in the wrong
    /// properties.
    /// </summary>
    public ClientesCreaOkCliente(Int32 p_ggclipr_cod, String p_ggclipr_nom, String p_rsocial_cod, String p_rsocial_nom, String p_nombre_registro, String p_ggestado_cod, String p_ggestado_des, String p_web, DateTime? p_f_ult_ope, String p_ggmenvio_cod, String p_ggmenvio_des, Int32? p_gvagente_cod, String p_gvagente_nom, Int32? p_ggclipr_fac, String p_ggclipr_fac_nom, String p_monedas_cod, String p_monedas_des, String p_monedas_tarif_cod, String p_monedas_tarif_des, String p_monedas_tarif_iso, String p_idiomas_cod, String p_idiomas_des, Int32? p_central_cod, String p_central_des, String p_emp_master, String p_emp_master_des, String p_rsocdir_cod, String p_rsocdir_nom, String p_dir, String p_cod_postal, String p_poblac_cod, String p_poblac_nom, String p_provi_cod, String p_provi_nom, String p_paises_cod, String p_paises_nom, String p_telefonos, String p_email, String p_telefax, String p_rsoccondi_def, Condicion p_rsoccondi)
    {
        Ggclipr_cod = p_ggclipr_cod;
        Ggclipr_nom = p_ggclipr_nom;
        Rsocial_cod = p_rsocial_cod;
        Rsocial_nom = p_rsocial_nom;
        Nombre_registro = p_nombre_registro;
        Ggestado_cod = p_ggestado_cod;
        Ggestado_des = p_ggestado_des;
        Web = p_web;
        F_ult_ope = p_f_ult_ope;
        Ggmenvio_cod = p_ggmenvio_cod;
        Ggmenvio_des = p_ggmenvio_des;
        Gvagente_cod = p_gvagente_cod;
        Gvagente_nom = p_gvagente_nom;
        Ggclipr_fac = p_ggclipr_fac;
        Ggclipr_fac_nom = p_ggclipr_fac_nom;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_tarif_cod = p_monedas_tarif_cod;
        Monedas_tarif_des = p_monedas_tarif_des;
        Monedas_tarif_iso = p_monedas_tarif_iso;
        Idiomas_cod = p_idiomas_cod;
        Idiomas_des = p_idiomas_des;
        Central_cod = p_central_cod;
        Central_des = p_central_des;
        Emp_master = p_emp_master;
        Emp_master_des = p_emp_master_des;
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
        Telefonos = p_telefonos;
        Email = p_email;
        Telefax = p_telefax;
        Rsoccondi_def = p_rsoccondi_def;
        Rsoccondi = p_rsoccondi;
    }


    /// <summary>
    /// Returns null for a null source. Otherwise it builds the response by copying every scalar
    /// property straight across and converting the nested condition through
    /// Condicion.AModeloDeRespuesta.
    /// </summary>
    public static ClientesCreaOkCliente AModeloDeRespuesta(IClientesCrea.Cliente p_valor)
    {
        // A missing client gives a null response instead of a NullReferenceException when the
        // properties are read.
        if (p_valor != null)
        {
            // Condicion.AModeloDeRespuesta also returns null for null input. A client with no
            // Rsoccondi therefore still maps, with only Rsoccondi left null.
            return new(p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Rsocial_cod, p_valor.Rsocial_nom, p_valor.Nombre_registro, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Web, p_valor.F_ult_ope, p_valor.Ggmenvio_cod, p_valor.Ggmenvio_des, p_valor.Gvagente_cod, p_valor.Gvagente_nom, p_valor.Ggclipr_fac, p_valor.Ggclipr_fac_nom, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_tarif_cod, p_valor.Monedas_tarif_des, p_valor.Monedas_tarif_iso, p_valor.Idiomas_cod, p_valor.Idiomas_des, p_valor.Central_cod, p_valor.Central_des, p_valor.Emp_master, p_valor.Emp_master_des, p_valor.Rsocdir_cod, p_valor.Rsocdir_nom, p_valor.Dir, p_valor.Cod_postal, p_valor.Poblac_cod, p_valor.Poblac_nom, p_valor.Provi_cod, p_valor.Provi_nom, p_valor.Paises_cod, p_valor.Paises_nom, p_valor.Telefonos, p_valor.Email, p_valor.Telefax, p_valor.Rsoccondi_def, Condicion.AModeloDeRespuesta(p_valor.Rsoccondi));
        }

        return null;
    }


    /// <summary>
    /// Performs the same conversion as AModeloDeRespuesta under a second name, so both give
    /// identical results for the same input.
    /// </summary>
    public static ClientesCreaOkCliente DeModeloDeCasoDeUso(IClientesCrea.Cliente p_valor) => AModeloDeRespuesta(p_valor);


    /// <summary>
    /// The explicit contract name keeps this Condicion apart from the Condicion types nested in
    /// ClientesDameFichaOkCliente and ClientesDameListaOkCliente, which share the same short name.
    /// </summary>
    [DataContract(Name = "ClientesCreaOkClienteCondicion")]
    public class Condicion
    {
        public String Descrip { get; init; }
        public String Fpago_cod { get; init; }
        public String Fpago_des { get; init; }
        /// <summary>
        /// The range is inclusive, and RangeAttribute treats null as valid. For example, 1, 30 and
        /// null pass, while 0 or 31 fail. The check applies only where DataAnnotations validation
        /// runs, because the constructor does not enforce it.
        /// </summary>
        [Range(1, 30)]
        public Int32? Diapag1 { get; init; }
        [Range(1, 30)]
        public Int32? Diapag2 { get; init; }
        [Range(1, 30)]
        public Int32? Diapag3 { get; init; }
        [Range(1, 30)]
        public Int32? Diapag4 { get; init; }
        public String Fin_mes_sn { get; init; }


        /// <summary>
        /// Copies the eight values unchecked, so out-of-range Diapag values are stored as given.
        /// The order must match the call in AModeloDeRespuesta below.
        /// </summary>
        public Condicion(String p_descrip, String p_fpago_cod, String p_fpago_des, Int32? p_diapag1, Int32? p_diapag2, Int32? p_diapag3, Int32? p_diapag4, String p_fin_mes_sn)
        {
            Descrip = p_descrip;
            Fpago_cod = p_fpago_cod;
            Fpago_des = p_fpago_des;
            Diapag1 = p_diapag1;
            Diapag2 = p_diapag2;
            Diapag3 = p_diapag3;
            Diapag4 = p_diapag4;
            Fin_mes_sn = p_fin_mes_sn;
        }


        /// <summary>
        /// Maps the use-case condition field by field in constructor order, and returns null when
        /// there is no condition.
        /// </summary>
        public static Condicion AModeloDeRespuesta(IClientesCrea.Cliente.Condicion p_valor)
        {
            if (p_valor != null)
            {
                return new(p_valor.Descrip, p_valor.Fpago_cod, p_valor.Fpago_des, p_valor.Diapag1, p_valor.Diapag2, p_valor.Diapag3, p_valor.Diapag4, p_valor.Fin_mes_sn);
            }
            return null;
        }


        /// <summary>
        /// Delegates to AModeloDeRespuesta, so both names produce the same object.
        /// </summary>
        public static Condicion DeModeloDeCasoDeUso(IClientesCrea.Cliente.Condicion p_valor) => AModeloDeRespuesta(p_valor);
    }
}
