#!/bin/bash
# Builds everything and runs the tests under Mono; the last line is "N passed, N failed".
set -o pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$root/Comfort.slnx" -c Debug -nologo -v q || exit 1
runner="$(dirname "$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 -name xunit.console.exe | head -1)")"
status=0
total_passed=0; total_failed=0
for dll in "$root"/tests/*/bin/Debug/net48/*.Tests.dll; do
	dir="$(dirname "$dll")"
	cp -n "$runner"/* "$dir"/
	out="$(mktemp)"
	(cd "$dir" && MONO_IOMAP=all timeout 1500 xvfb-run -a mono xunit.console.exe "$(basename "$dll")" -noshadow -parallel none) | tee "$out" || status=1
	line="$(grep -E '^=== TEST EXECUTION SUMMARY|Total: [0-9]+' "$out" | tail -1)"
	t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
	e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
	[[ "$t" =~ ^[0-9]+$ ]] || { t=0; f=0; e=1; s=0; status=1; }
	total_passed=$((total_passed + t - f - s)); total_failed=$((total_failed + f + e))
	rm -f "$out"
done
[ $total_failed -eq 0 ] || status=1
echo "$total_passed passed, $total_failed failed"
exit $status
