// Stand-in of the data layer: the report templates of each company ("informes"), by kind of
// document, document type and report option; none set up gives a template with no name.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeImpresiones(ContextoSPYROVA p_bd) : IRepositorioDeImpresiones
{
    public IRepositorioDeImpresiones.Plantilla DameInforme(string p_empgrupo_cod, string p_emp_cod, string p_informe, string p_ggpedtip_cod, string p_opcion) =>
        new(p_bd.Tabla<Informe>("informes")
            .FirstOrDefault(i => i.Empgrupo_cod == p_empgrupo_cod && i.Emp_cod == p_emp_cod && i.Documento == p_informe && i.Tipo == p_ggpedtip_cod && i.Opcion == p_opcion)
            ?.Plantilla);
}
