// Stand-in for the MarkUX UI framework's view base: it notes changed fields until the views are
// updated.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;

namespace MarkUX
{
    public class View : MonoBehaviour
    {
        /// <summary>
        /// Names of the fields changed since the last UpdateViews.
        /// </summary>
        public readonly List<string> ChangedFields = new List<string>();

        public void SetChanged(Expression<Func<object>> field)
        {
            var body = field.Body is UnaryExpression unary ? unary.Operand : field.Body;
            ChangedFields.Add(((MemberExpression) body).Member.Name);
        }

        public void UpdateViews()
        {
            ChangedFields.Clear();
        }
    }
}
