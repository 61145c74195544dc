/*
 * Describes the JSON body returned for one supplier record and builds it from the use-case type
 * IProveedoresDameFicha.Proveedor. AModeloDeRespuesta reads each use-case property and passes it
 * by position to the constructor, converting the nested payment condition through
 * Condicion.AModeloDeRespuesta. DeModeloDeCasoDeUso only forwards to it. Every property is
 * init-only, so values are fixed once construction and any object initializer finish. A null
 * source yields null at both levels, so a supplier without a condition carries a null Rsoccondi.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Proveedores;

/// <summary>
/// The contract name is taken from nameof, so renaming the class also renames the contract.
/// </summary>
[DataContract(Name = nameof(ProveedoresDameFichaOkProveedor))]
public class ProveedoresDameFichaOkProveedor
{
    /// <summary>
    /// Ggclipr_cod, Rsocial_cod and Ggestado_cod are the only members marked Required. All the
    /// others are declared nullable.
    /// </summary>
    [Required]
    public int Ggclipr_cod
    {
        get;
        init;
    }

    public string? Ggclipr_nom
    {
        get;
        init;
    }

    [Required]
    public string Rsocial_cod
    {
        get;
        init;
    }

    public string? Rsocial_nom
    {
        get;
        init;
    }

    public string? Nombre_registro
    {
        get;
        init;
    }

    [Required]
    public string Ggestado_cod
    {
        get;
        init;
    }

    public string? Ggestado_des
    {
        get;
        init;
    }

    public string? Web
    {
        get;
        init;
    }

    /// <summary>
    /// Serialized through ConversorDate instead of the default System.Text.Json DateTime handling,
    /// so the wire format follows that converter.
    /// </summary>
    [JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
    public DateTime? F_ult_ope
    {
        get;
        init;
    }

    public string? Ggmenvio_cod
    {
        get;
        init;
    }

    public string? Ggmenvio_des
    {
        get;
        init;
    }

    public string? Monedas_cod
    {
        get;
        init;
    }

    public string? Monedas_des
    {
        get;
        init;
    }

    public string? Monedas_tarif_cod
    {
        get;
        init;
    }

    public string? Monedas_tarif_des
    {
        get;
        init;
    }

    public string? Monedas_tarif_iso
    {
        get;
        init;
    }

    public string? Idiomas_cod
    {
        get;
        init;
    }

    public string? Idiomas_des
    {
        get;
        init;
    }

    public string? Emp_master
    {
        get;
        init;
    }

    public string? Emp_master_des
    {
        get;
        init;
    }

    public string? Rsocdir_cod
    {
        get;
        init;
    }

    public string? Rsocdir_nom
    {
        get;
        init;
    }

    public string? Dir
    {
        get;
        init;
    }

    public string? Cod_postal
    {
        get;
        init;
    }

    public string? Poblac_cod
    {
        get;
        init;
    }

    public string? Poblac_nom
    {
        get;
        init;
    }

    public string? Provi_cod
    {
        get;
        init;
    }

    public string? Provi_nom
    {
        get;
        init;
    }

    public string? Paises_cod
    {
        get;
        init;
    }

    public string? Paises_nom
    {
        get;
        init;
    }

    public string? Telefonos
    {
        get;
        init;
    }

    public string? Email
    {
        get;
        init;
    }

    public string? Telefax
    {
        get;
        init;
    }

    /// <summary>
    /// Rsoccondi_def is copied from its own source property as a string. It is not derived from the
    /// structured Rsoccondi below.
    /// </summary>
    public string? Rsoccondi_def
    {
        get;
        init;
    }

    /// <summary>
    /// Structured payment condition, null when the source supplier has none.
    /// </summary>
    public Condicion? Rsoccondi
    {
        get;
        init;
    }

    /// <summary>
    /// Assigns each parameter to the property of the same name. Most parameters are string?, so the
    /// argument order in AModeloDeRespuesta must match this list exactly. Swapping two of them
    /// would still compile but would put values in the wrong fields.
    /// </summary>
    public ProveedoresDameFichaOkProveedor(
        int p_ggclipr_cod,
        string? p_ggclipr_nom,
        string p_rsocial_cod,
        string? p_rsocial_nom,
        string? p_nombre_registro,
        string p_ggestado_cod,
        string? p_ggestado_des,
        string? p_web,
        DateTime? p_f_ult_ope,
        string? p_ggmenvio_cod,
        string? p_ggmenvio_des,
        string? p_monedas_cod,
        string? p_monedas_des,
        string? p_monedas_tarif_cod,
        string? p_monedas_tarif_des,
        string? p_monedas_tarif_iso,
        string? p_idiomas_cod,
        string? p_idiomas_des,
        string? p_emp_master,
        string? p_emp_master_des,
        string? p_rsocdir_cod,
        string? p_rsocdir_nom,
        string? p_dir,
        string? p_cod_postal,
        string? p_poblac_cod,
        string? p_poblac_nom,
        string? p_provi_cod,
        string? p_provi_nom,
        string? p_paises_cod,
        string? p_paises_nom,
        string? p_telefonos,
        string? p_email,
        string? p_telefax,
        string? p_rsoccondi_def,
        Condicion? p_rsoccondi)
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
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_tarif_cod = p_monedas_tarif_cod;
        Monedas_tarif_des = p_monedas_tarif_des;
        Monedas_tarif_iso = p_monedas_tarif_iso;
        Idiomas_cod = p_idiomas_cod;
        Idiomas_des = p_idiomas_des;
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
    /// Maps one use-case supplier to this response model, building the nested condition first as
    /// the last constructor argument.
    /// </summary>
    public static ProveedoresDameFichaOkProveedor? AModeloDeRespuesta(IProveedoresDameFicha.Proveedor? p_valor)
    {
        if (p_valor != null)
            return new(p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.Rsocial_cod,
                p_valor.Rsocial_nom, p_valor.Nombre_registro, p_valor.Ggestado_cod,
                p_valor.Ggestado_des, p_valor.Web, p_valor.F_ult_ope, p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des, p_valor.Monedas_cod, p_valor.Monedas_des,
                p_valor.Monedas_tarif_cod, p_valor.Monedas_tarif_des, p_valor.Monedas_tarif_iso,
                p_valor.Idiomas_cod, p_valor.Idiomas_des, p_valor.Emp_master, p_valor.Emp_master_des,
                p_valor.Rsocdir_cod, p_valor.Rsocdir_nom, p_valor.Dir, p_valor.Cod_postal,
                p_valor.Poblac_cod, p_valor.Poblac_nom, p_valor.Provi_cod, p_valor.Provi_nom,
                p_valor.Paises_cod, p_valor.Paises_nom, p_valor.Telefonos, p_valor.Email,
                p_valor.Telefax, p_valor.Rsoccondi_def, Condicion.AModeloDeRespuesta(p_valor.Rsoccondi));
        // Reached only when p_valor is null, so no partially filled object is ever built.
        return null;
    }

    /// <summary>
    /// Same mapping as AModeloDeRespuesta under a second name, so both give identical results for
    /// the same input.
    /// </summary>
    public static ProveedoresDameFichaOkProveedor? DeModeloDeCasoDeUso(IProveedoresDameFicha.Proveedor? p_valor)
        => AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Both supplier response classes nest a type called Condicion, so each is given its own
    /// explicit contract name to keep the two distinct.
    /// </summary>
    [DataContract(Name = "ProveedoresDameFichaOkProveedorCondicion")]
    public class Condicion
    {
        public string? Descrip
        {
            get;
            init;
        }

        public string? Fpago_cod
        {
            get;
            init;
        }

        public string? Fpago_des
        {
            get;
            init;
        }

        /// <summary>
        /// Range(1, 30) is checked only when data-annotation validation runs on this object. Null
        /// passes it, 15 passes, and 0 or 31 fails. The same bounds apply to Diapag2 through
        /// Diapag4.
        /// </summary>
        [Range(1, 30)]
        public int? Diapag1
        {
            get;
            init;
        }

        [Range(1, 30)]
        public int? Diapag2
        {
            get;
            init;
        }

        [Range(1, 30)]
        public int? Diapag3
        {
            get;
            init;
        }

        [Range(1, 30)]
        public int? Diapag4
        {
            get;
            init;
        }

        /// <summary>
        /// Copied unchanged as a string; this class does not interpret it.
        /// </summary>
        public string? Fin_mes_sn
        {
            get;
            init;
        }

        /// <summary>
        /// Positional like the outer constructor. The four day values all share type int?, so the
        /// order Diapag1 to Diapag4 at the call site decides which property each value lands in.
        /// </summary>
        public Condicion(
            string? p_descrip,
            string? p_fpago_cod,
            string? p_fpago_des,
            int? p_diapag1,
            int? p_diapag2,
            int? p_diapag3,
            int? p_diapag4,
            string? p_fin_mes_sn)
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
        /// Copies the eight source values without checking the Range bounds, so an out-of-range day
        /// from the use case reaches the response unchanged. A null input gives a null output.
        /// </summary>
        public static Condicion? AModeloDeRespuesta(IProveedoresDameFicha.Proveedor.Condicion? p_valor)
        {
            if (p_valor != null)
                return new(p_valor.Descrip, p_valor.Fpago_cod, p_valor.Fpago_des,
                    p_valor.Diapag1, p_valor.Diapag2, p_valor.Diapag3, p_valor.Diapag4,
                    p_valor.Fin_mes_sn);
            return null;
        }

        /// <summary>
        /// Alias of the condition's AModeloDeRespuesta, matching the outer class's
        /// DeModeloDeCasoDeUso.
        /// </summary>
        public static Condicion? DeModeloDeCasoDeUso(IProveedoresDameFicha.Proveedor.Condicion? p_valor)
            => AModeloDeRespuesta(p_valor);
    }
}
