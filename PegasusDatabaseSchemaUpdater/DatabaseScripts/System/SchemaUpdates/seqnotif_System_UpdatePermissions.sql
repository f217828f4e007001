-- Permissions of table [seqnotif]: the roles get no grants beyond their membership.
SELECT ''
