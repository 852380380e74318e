/*
 * Stores the SharedAttackReport passed to SetData; data of another type makes the cast throw.
 */
using System.Linq.Expressions;
using Rivality.Shared.Models.Shared;

public class AttackReportView : CustomView
{
    private SharedAttackReport report;

    public AttackReportView()
    {

    }

    public override void SetData(object data)
    {
        report = (SharedAttackReport)data;
    }

}
