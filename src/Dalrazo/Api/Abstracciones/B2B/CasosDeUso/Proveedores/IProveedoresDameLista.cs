/*
 * Contract for reading one page of a company's suppliers. The caller passes group and company
 * codes, a Filtros condition, an ordering and an optional page number and size, and gets an array
 * of flat Proveedor records. Each record carries one address's fields and, nested, its payment
 * terms.
 */
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;

public interface IProveedoresDameLista
{
    /// <summary>
    /// Here Condicion means the Filtros type. The nested terms record is reached only as
    /// Proveedor.Condicion, because outside Proveedor the plain name means the Filtros type.
    /// </summary>
    Proveedor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    public record Proveedor(int Ggclipr_cod, string Ggclipr_nom, string Rsocial_cod, string Rsocial_nom, string Nombre_registro,
        string Ggestado_cod, string Ggestado_des, string Web, DateTime? F_ult_ope, string Ggmenvio_cod, string Ggmenvio_des,
        string Monedas_cod, string Monedas_des, string Monedas_tarif_cod, string Monedas_tarif_des, string Monedas_tarif_iso,
        string Idiomas_cod, string Idiomas_des, string Emp_master, string Emp_master_des, string Rsocdir_cod, string Rsocdir_nom,
        string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom,
        string Paises_cod, string Paises_nom, string Telefonos, string Email, string Telefax, string Rsoccondi_def,
        Proveedor.Condicion Rsoccondi)
    {
        /// <summary>Payment terms; callers build it by position and by the lower-case parameter names.</summary>
        public record Condicion
        {
            /// <summary>
            /// The properties are get-only, so a with-expression cannot change them. With no
            /// positional parameters, the record has no Deconstruct, but equality still compares
            /// all eight properties.
            /// </summary>
            public Condicion(string descrip, string fpago_cod, string fpago_des, int? diapag1, int? diapag2, int? diapag3, int? diapag4, string fin_mes_sn)
            {
                Descrip = descrip; Fpago_cod = fpago_cod; Fpago_des = fpago_des;
                Diapag1 = diapag1; Diapag2 = diapag2; Diapag3 = diapag3; Diapag4 = diapag4; Fin_mes_sn = fin_mes_sn;
            }

            public string Descrip { get; }
            public string Fpago_cod { get; }
            public string Fpago_des { get; }
            public int? Diapag1 { get; }
            public int? Diapag2 { get; }
            public int? Diapag3 { get; }
            public int? Diapag4 { get; }
            public string Fin_mes_sn { get; }
        }
    }
}
