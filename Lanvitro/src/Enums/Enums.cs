namespace LanvitroPayrollIntegration.Enums
{
    // TypeID of PaySetup and PayLists rows. Names that stand for one kind share its value:
    // PaySetupData/Setup (= PayOptions.Setup), PaySetupRecoveryGLOptions (= PayOptions.Super),
    // EmployerEntitlement/PaySetupNonRecoverySuper (the super grid rows).
    public enum PaySetupTypeIDEnum
    {
        PaySetupData = 1,
        Setup = 1,
        PaySetupRecoveryGLOptions = 2,
        PaySetupNonRecoverySuper = 3,
        EmployerEntitlement = 3,
        PaySetupNonRecoveryDeductions = 4,
        PaySetupEmployerLiabilities = 5,
        Leave = 6,
        Employee = 7,
        PayRateCategory = 8,
        LeaveCategory = 9,
        LeaveProvision = 10
    }

    // PayRuns.Schedule, with KeyPay's numbering.
    public enum PayCycleFrequencyEnum
    {
        Weekly = 1,
        Fortnightly = 2,
        Monthly = 3
    }

    public enum EmployeeRefreshType
    {
        LeaveAllowances = 0,
        TimeSheets = 1
    }
}
