/*
 * Holds the reply to get_settings_1 as plain strings, one field per element name. Nothing here
 * parses, converts or checks the values, so callers convert them and must expect null for elements
 * that were never filled.
 */
namespace DRAVOVIK.TALNEDOR.Structure
{
    /// <summary>
    /// Werte der Antwort auf get_settings_1, jeweils als Text des gleichnamigen Elements.
    /// </summary>
    public class settings1
    {
        public string zs_nbr_a, zs_nbr_b, zv_logic, err_up_limit, err_low_limit, err_off_time, refuel_timeout;
        public string min_pet_flow, min_duration, max_err_count, valve_frequ, cont_typ, valve_typ, pump_typ;
        public string overrun_time, pump_nbr, k_factor_ref, over_corr_fac, country_code, voltage_imp, voltage_vfs;
        public string pulse_valency_ref, pulse_valency_a_petrol, pulse_valency_a_gas, pulse_valency_b_petrol, pulse_valency_b_gas;
        public string ppm_mode, ppm_max_packet_length;
        /// <summary>
        /// The same five values follow for b in the next line, in the same order.
        /// </summary>
        public string mf_a_k, mf_a_k_dry, fc_a_k, temp_mon_a, k_fac_cali_a;
        public string mf_b_k, mf_b_k_dry, fc_b_k, temp_mon_b, k_fac_cali_b;
        public string gas_drv_typ;
    }
}
