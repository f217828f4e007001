-- Permissions of table [dsprod]: the roles get no grants beyond their membership.
SELECT ''
