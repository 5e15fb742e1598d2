/*
 * Parses a six-field cron string into sets of allowed seconds, minutes, hours, days of month,
 * months and weekdays. GetNextFireTime then walks forward from a given time to the first second
 * whose fields are all in those sets. Coarser fields are checked first, and each mismatch jumps to
 * the start of the next month, day, hour, minute or second. IsDayMatch combines the day-of-month
 * and day-of-week fields, using flags recorded from the raw text. The search stops after four
 * years and returns null if nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARAVEL.Core.Scheduler.Common
{
    /// <summary>
    /// 简易 Cron 表达式解析器
    /// 支持标准 6 字段 Cron 格式：秒 分 时 日 月 周
    /// 支持的语法：* ? - / , MON-SUN(英文缩写) 0-6
    /// </summary>
    public class CronExpression
    {
        /// <summary>
        /// Each set lists every allowed value; a wildcard field is expanded to its full range.
        /// </summary>
        private readonly HashSet<int> _seconds;
        private readonly HashSet<int> _minutes;
        private readonly HashSet<int> _hours;
        private readonly HashSet<int> _daysOfMonth;
        private readonly HashSet<int> _months;
        private readonly HashSet<int> _daysOfWeek;

        /// <summary>日字段是否为通配符（* 或 ?）</summary>
        private readonly bool _dayOfMonthWildcard;

        /// <summary>周字段是否为通配符（* 或 ?）</summary>
        private readonly bool _dayOfWeekWildcard;

        /// <summary>Cron 表达式原文</summary>
        public string Expression { get; }

        /// <summary>
        /// 解析 Cron 表达式
        /// </summary>
        /// <param name="expression">Cron 表达式，如 "0 0/5 * * * ?"</param>
        public CronExpression(string expression)
        {
            // Expression keeps the input as given; only the split copy is trimmed.
            Expression = expression ?? throw new ArgumentNullException(nameof(expression));
            // RemoveEmptyEntries lets fields be separated by runs of spaces or tabs.
            var parts = expression.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length != 6)
                throw new ArgumentException($"Cron表达式必须包含6个字段(秒 分 时 日 月 周)，当前: {expression}");

            _seconds = ParseField(parts[0], 0, 59);
            _minutes = ParseField(parts[1], 0, 59);
            _hours = ParseField(parts[2], 0, 23);
            // The flag is taken from the raw text because the expanded set cannot tell "*" apart
            // from an explicit "1-31". IsDayMatch needs the difference.
            _dayOfMonthWildcard = (parts[3] == "?" || parts[3] == "*");
            _daysOfMonth = ParseField(parts[3], 1, 31);
            _months = ParseField(parts[4], 1, 12);
            _dayOfWeekWildcard = (parts[5] == "?" || parts[5] == "*");
            _daysOfWeek = ParseDayOfWeek(parts[5]);
        }

        /// <summary>
        /// 计算下一个触发时间
        /// </summary>
        public DateTime? GetNextFireTime(DateTime afterTime)
        {
            // Matching starts strictly after afterTime. Example: 10:00:00.500 becomes 10:00:01
            // once the milliseconds are dropped.
            var now = afterTime.AddSeconds(1);
            // 截断毫秒，从下一秒开始匹配
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            // Example: "0 0 0 30 2 ?" (Feb 30) never matches, so the loop runs until this limit
            // and returns null.
            var limit = afterTime.AddYears(4);
            while (now < limit)
            {
                if (!_months.Contains(now.Month))
                {
                    // This jumps to midnight on the 1st of the next month, which resets every
                    // finer field.
                    now = new DateTime(now.Year, now.Month, 1).AddMonths(1);
                    continue;
                }
                if (!IsDayMatch(now))
                {
                    now = now.Date.AddDays(1);
                    continue;
                }
                if (!_hours.Contains(now.Hour))
                {
                    // Example: 14:37:12 with hour 14 not allowed becomes 15:00:00.
                    now = now.Date.AddHours(now.Hour + 1);
                    continue;
                }
                if (!_minutes.Contains(now.Minute))
                {
                    // After advancing the minute, seconds are reset to 0 so the whole new minute
                    // is scanned.
                    now = now.AddMinutes(1);
                    now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                    continue;
                }
                if (!_seconds.Contains(now.Second))
                {
                    now = now.AddSeconds(1);
                    continue;
                }

                return now;
            }

            return null;
        }

        /// <summary>
        /// 日和周是 Quartz.NET 中的特殊字段：必须且只能有一个为通配符(*或?)
        /// 另一个必须是具体值。通配符字段不参与匹配判断。
        /// 当两者都是通配符时，匹配所有日期。
        /// </summary>
        private bool IsDayMatch(DateTime dt)
        {
            // DayOfWeek casts to 0 for Sunday through 6 for Saturday, the same numbering
            // ParseDayOfWeek produces.
            bool domMatch = _dayOfMonthWildcard || _daysOfMonth.Contains(dt.Day);
            int dowValue = (int)dt.DayOfWeek; // 0=周日
            bool dowMatch = _dayOfWeekWildcard || _daysOfWeek.Contains(dowValue);

            // If only one field is a wildcard, the other field alone decides the match.
            if (_dayOfMonthWildcard && _dayOfWeekWildcard) return true;
            if (_dayOfMonthWildcard) return dowMatch;
            if (_dayOfWeekWildcard) return domMatch;
            // 两者都非通配符时取 OR（标准 Cron 行为）
            return domMatch || dowMatch;
        }

        /// <summary>
        /// 解析字段表达式
        /// </summary>
        private HashSet<int> ParseField(string field, int min, int max)
        {
            var result = new HashSet<int>();

            // A wildcard fills the inclusive range min..max.
            if (field == "*" || field == "?")
            {
                for (int i = min; i <= max; i++) result.Add(i);
                return result;
            }

            // Comma-separated parts are unioned into one set.
            foreach (var part in field.Split(','))
            {
                // 步长 */n 或 n/m
                if (part.Contains("/"))
                {
                    var stepParts = part.Split('/');
                    // int.Parse throws on a non-numeric step or bound, so a malformed field fails
                    // construction.
                    int step = int.Parse(stepParts[1]);
                    if (step <= 0) throw new ArgumentException($"Cron步长必须大于0: {part}");
                    int start = min;
                    int end = max;
                    if (stepParts[0] != "*")
                    {
                        if (stepParts[0].Contains("-"))
                        {
                            var rangeParts = stepParts[0].Split('-');
                            start = int.Parse(rangeParts[0]);
                            end = int.Parse(rangeParts[1]);
                        }
                        else
                        {
                            start = int.Parse(stepParts[0]);
                        }
                    }
                    for (int i = start; i <= end; i += step) result.Add(i);
                }
                // 范围 n-m
                else if (part.Contains("-"))
                {
                    var rangeParts = part.Split('-');
                    int start = int.Parse(rangeParts[0]);
                    int end = int.Parse(rangeParts[1]);
                    // The range is inclusive; if start is greater than end, nothing is added.
                    for (int i = start; i <= end; i++) result.Add(i);
                }
                // 单一值
                else
                {
                    result.Add(int.Parse(part));
                }
            }

            return result;
        }

        /// <summary>
        /// 解析星期字段（支持 0-6 以及 MON-SUN 英文缩写）
        /// </summary>
        private HashSet<int> ParseDayOfWeek(string field)
        {
            if (field == "*" || field == "?")
            {
                var all = new HashSet<int>();
                for (int i = 0; i <= 6; i++) all.Add(i);
                return all;
            }

            // 将英文缩写替换为对应数字（0=周日 ... 6=周六）
            string normalized = field
                .Replace("SUN", "0").Replace("MON", "1").Replace("TUE", "2").Replace("WED", "3")
                .Replace("THU", "4").Replace("FRI", "5").Replace("SAT", "6");

            // After the replacements, "MON-FRI" becomes "1-5" and is parsed like any numeric field
            // in 0..6.
            return ParseField(normalized, 0, 6);
        }

        public override string ToString() => Expression;
    }
}
