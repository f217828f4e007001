-- Permissions of table [jcntr]: the roles get no grants beyond their membership.
SELECT ''
