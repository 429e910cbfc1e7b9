#!/bin/bash
# Builds everything and runs the tests under Mono; the last line is "N passed, N failed".
# A connection to Xvfb can fail or stall at random on some machines, so a test assembly whose run
# could not open the display, or ran past 180 s, is run again (three tries); a run past the limit
# prints Mono's thread dump of the project's frames. Each run has a new home folder, so that what Mono kept
# from earlier runs (the file dialog's last folder, which may be gone) does not change it.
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
	for try in 1 2 3; do
		(cd "$dir" && HOME="$(mktemp -d)" MONO_IOMAP=all xvfb-run -a timeout -s QUIT -k 20 180 mono xunit.console.exe "$(basename "$dll")" -noshadow -parallel none) > "$out" 2>&1
		rc=$?
		if grep -q "Could not open display" "$out" && [ $try -lt 3 ]; then echo "$(basename "$dll"): try $try could not open the display"; continue; fi
		sed '/^Full thread dump/,$d' "$out"
		grep -q "^Full thread dump" "$out" || break
		sed -n '/^Full thread dump/,$p' "$out" | grep -E '^"|Tests\.|WizComfort\.|Comfort\.|XplatUI|Application\.' | head -60
		echo "$(basename "$dll"): try $try ran past the time limit"
	done
	line="$(grep -E '^=== TEST EXECUTION SUMMARY|Total: [0-9]+' "$out" | tail -1)"
	t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
	e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
	[[ "$t" =~ ^[0-9]+$ ]] || { t=0; f=0; e=1; s=0; status=1; }
	[ $rc -eq 0 ] || status=1
	total_passed=$((total_passed + t - f - s)); total_failed=$((total_failed + f + e))
	rm -f "$out"
done
[ $total_failed -eq 0 ] || status=1
echo "$total_passed passed, $total_failed failed"
exit $status
