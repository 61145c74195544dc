
/*
 * Contract reading one customer by group, company and numeric customer code. It returns a Cliente
 * record that is a type of its own, though its fields match those of the create and update
 * contracts.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IClientesDameFicha
{
    Cliente Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    public record Cliente(int Ggclipr_cod, string Ggclipr_nom, string Rsocial_cod, string Rsocial_nom, string Nombre_registro, string Ggestado_cod, string Ggestado_des, string Web, DateTime? F_ult_ope, string Ggmenvio_cod, string Ggmenvio_des, int? Gvagente_cod, string Gvagente_nom, int? Ggclipr_fac, string Ggclipr_fac_nom, string Monedas_cod, string Monedas_des, string Monedas_tarif_cod, string Monedas_tarif_des, string Monedas_tarif_iso, string Idiomas_cod, string Idiomas_des, int? Central_cod, string Central_des, string Emp_master, string Emp_master_des, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefonos, string Email, string Telefax, string Rsoccondi_def, Cliente.Condicion Rsoccondi)
    {
        /// <summary>
        /// Every Diapag value is nullable, so any of the four may be absent.
        /// </summary>
        public record Condicion(string Descrip, string Fpago_cod, string Fpago_des, int? Diapag1, int? Diapag2, int? Diapag3, int? Diapag4, string Fin_mes_sn);
    }
}
