-- Permissions of table [seqsys]: the roles get no grants beyond their membership.
SELECT ''
