#!/usr/bin/env bash
# Prints how many first-commit .cs files the build compiles and how many stay out (a file renamed
# or moved since is counted under its present path).
cd "$(dirname "$0")/.."
first=$(git rev-list --max-parents=0 HEAD | tail -n 1)
git ls-tree -r --name-only "$first" | grep -E '^[0-9]{3}_.*\.cs$' > /tmp/first-commit-files.txt
git diff --find-renames --diff-filter=R --name-status "$first" HEAD -- '[0-9]*' | cut -f2,3 > /tmp/first-commit-renames.txt
python3 - <<'PY'
import re, os
renamed = dict(line.split('\t') for line in open('/tmp/first-commit-renames.txt').read().splitlines())
files = [renamed.get(f, f) for f in open('/tmp/first-commit-files.txt').read().split()]
removed = lambda text, base: {os.path.normpath(os.path.join(base, p.replace('$(RepoRoot)', '').replace('\\', '/')))
                              for entry in re.findall(r'<Compile Remove="([^"]*)"', text) for p in entry.split(';')}
library = removed(open('build/Excluded.props').read(), '')
programs = ('018', '077', '097', '102', '103', '104', '105', '110', '111', '112', '113', '116', '118', '125')
sln = [p.replace('\\', '/') for p in re.findall(r'"([^"]+\.csproj)"', open('Cytebex.sln').read())]
built, out_lib, out_prog, no_project = 0, 0, 0, 0
for f in files:
    if not f.startswith(programs):
        out_lib += f in library
        built += f not in library
        continue
    projects = [p for p in sln if p.split('/')[0] == f.split('/')[0] and f.startswith(os.path.dirname(p) + '/')]
    if not projects:
        no_project += 1
        continue
    out = removed(open(projects[-1]).read(), os.path.dirname(projects[-1]))
    hit = f in out or any(o.endswith('**') and f.startswith(o[:-2]) for o in out)
    out_prog += hit
    built += not hit
print('first-commit .cs files:', len(files))
print('in the build:          ', built)
print('out (library, build/Excluded.props):', out_lib)
print('out (web app and programs, their projects\' Compile Remove):', out_prog)
print('out (programs whose project is not in Cytebex.sln yet):', no_project)
PY
